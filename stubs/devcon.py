#!/usr/bin/env python3
# Stand-in for devcon.exe (the Windows Device Console driver tool): lists the fake phones of
# adb.py as USB devices, and installs their USB driver (removes the phone folder's "no-driver"
# marker) for "install"/"update", taking FAKE_DRIVER_SECONDS (default 8). Output lines end with
# "\r\n" like the Windows tool.
import fnmatch, os, sys, time

sys.dont_write_bytecode = True


# the phone model lives in adb.py, beside this file's real path (tools/*.exe are links to it)
sys.path.insert(0, os.path.dirname(os.path.realpath(__file__)))
import adb  # noqa: E402
out = adb.out


def instance_id(phone):
    hwid = "USB\\VID_0E8D&PID_2000" if phone.props().get("ro.mediatek.platform") else "USB\\VID_0BB4&PID_0C03"
    return hwid + "\\" + phone.serial


def matching(patterns):
    """Plugged phones (not in the middle of a reboot) whose hardware or instance id matches."""
    phones = adb.all_phones()
    for p in phones:
        p.settle()
    found = []
    for p in phones:
        inst = instance_id(p).upper()
        hw = inst.rsplit("\\", 1)[0]
        for pat in (x.lstrip("@").upper() for x in patterns):
            if p.state() != "booting" and (fnmatch.fnmatchcase(inst, pat) or fnmatch.fnmatchcase(hw, pat)):
                found.append(p)
                break
    return found


def main(argv):
    while argv and argv[0].startswith("-"):  # -r (reboot if needed), -m:\\machine
        argv = argv[1:]
    if not argv:
        out("Device Console Help: devcon [-r] status|find|install|update|rescan|remove ... (stand-in)")
        return 1
    cmd, rest = argv[0].lower(), argv[1:]
    if cmd == "install":
        time.sleep(float(os.environ.get("FAKE_DRIVER_SECONDS", "8")))  # a driver install takes a while
    with adb.locked():
        if cmd in ("status", "find"):
            phones = matching(rest or ["*"])
            if not phones:
                out("No matching devices found.")
                return 0
            for p in phones:
                if cmd == "find":
                    out("%-40s: Android Phone" % instance_id(p))
                    continue
                out(instance_id(p))
                out("    Name: Android Phone")
                out("    Driver is running." if p.has_driver() else
                    "    The device has the following problem: 28")
            out("%d matching device(s) found." % len(phones))
            return 0
        if cmd in ("install", "update"):
            if len(rest) < 2:
                out("devcon failed.")
                return 1
            inf, hwid = rest[0], rest[1]
            if cmd == "install":
                out("Device node created. Install is complete when drivers are installed...")
            out("Updating drivers for %s from %s." % (hwid, inf))
            for p in matching([hwid]):
                if not p.has_driver():
                    os.remove(os.path.join(p.dir, "no-driver"))
                    p.log("driver installed: %s from %s" % (hwid, inf))
            out("Drivers installed successfully.")
            return 0
        if cmd == "rescan":
            out("Scanning for new hardware.")
            out("Scanning completed.")
            return 0
        if cmd == "remove":
            phones = matching(rest)
            for p in phones:
                out("%s: Removed" % instance_id(p))
                p.log("devcon remove " + " ".join(rest))
            out("%d device(s) were removed." % len(phones))
            return 0
    out("devcon: unknown command " + cmd)
    return 1


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
