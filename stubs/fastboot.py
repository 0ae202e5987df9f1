#!/usr/bin/env python3
# Stand-in for fastboot.exe (Android bootloader flashing tool): it sees the fake phones of adb.py
# that are in "bootloader" state, and flashes/boots/reboots them by changing their phone folders.
# Output lines end with "\r\n" like the Windows tool.
import os, sys, time

sys.dont_write_bytecode = True


# the phone model lives in adb.py, beside this file's real path (tools/*.exe are links to it)
sys.path.insert(0, os.path.dirname(os.path.realpath(__file__)))
import adb  # noqa: E402
out = adb.out
WAIT_SECONDS = float(os.environ.get("FAKE_FASTBOOT_WAIT", "30"))


def in_bootloader():
    phones = adb.all_phones()
    for p in phones:
        p.settle()
    return [p for p in phones if p.state() == "bootloader"]


def took(seconds):
    return "OKAY [%7.3fs]" % seconds


def run(phone, cmd, rest):
    if cmd in ("flash", "boot"):
        part, image = (rest[0], rest[1]) if cmd == "flash" else ("boot", rest[0])
        local = adb.resolve_local(image)
        if not os.path.isfile(local):
            out("error: cannot load '%s'" % image)
            return 1
        size = os.path.getsize(local)
        if cmd == "flash":
            out("sending '%s' (%d KB)..." % (part, size // 1024))
            out(took(size / 20e6))
            out("writing '%s'..." % part)
            out(took(size / 40e6))
            phone.log("fastboot flash %s %s size=%d md5=%s" % (part, image, size, adb.md5_of(local)))
        else:
            out("downloading 'boot.img'...")
            out(took(size / 20e6))
            out("booting...")
            out(took(0.005))
            phone.log("fastboot boot %s size=%d md5=%s" % (image, size, adb.md5_of(local)))
            phone.set_state("booting", adb.BOOT_SECONDS, "device")
    elif cmd == "erase":
        out("erasing '%s'..." % rest[0])
        out(took(0.1))
        phone.log("fastboot erase " + rest[0])
    elif cmd in ("reboot", "reboot-bootloader"):
        out("rebooting%s..." % (" into bootloader" if cmd == "reboot-bootloader" else ""))
        out()
        phone.log("fastboot " + cmd)
        phone.set_state("booting", adb.BOOT_SECONDS, "bootloader" if cmd == "reboot-bootloader" else "device")
    else:
        out("fastboot: unknown command " + cmd)
        return 1
    out("finished. total time: 0.050s")
    return 0


def main(argv):
    serial = None
    if len(argv) >= 2 and argv[0] == "-s":
        serial, argv = argv[1], argv[2:]
    if not argv:
        out("usage: fastboot [ -s SERIAL ] devices|flash PARTITION FILE|boot FILE|erase PARTITION|reboot")
        return 1
    cmd, rest = argv[0], argv[1:]
    if cmd == "devices":
        with adb.locked():
            for p in in_bootloader():
                out("%s\tfastboot" % p.serial)
        return 0
    if (cmd == "flash" and len(rest) < 2) or (cmd in ("boot", "erase") and not rest):
        out("fastboot: %s needs more arguments" % cmd)
        return 1
    deadline, waited = time.time() + WAIT_SECONDS, False
    while True:  # like fastboot, wait for the phone to show up in the bootloader
        with adb.locked():
            chosen = [p for p in in_bootloader() if serial in (None, p.serial)]
            if chosen:
                return run(chosen[0], cmd, rest)
        if time.time() > deadline:
            out("error: no device in bootloader after %d s (stand-in gives up)" % WAIT_SECONDS)
            return 1
        if not waited:
            out("< waiting for device >")
            sys.stdout.flush()
            waited = True
        time.sleep(0.5)


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
