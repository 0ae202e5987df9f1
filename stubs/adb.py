#!/usr/bin/env python3
# Stand-in for adb.exe (Android Debug Bridge) on a machine without phones. Each fake phone is a
# folder $FAKE_PHONES_DIR/<serial>/ (default: "phones" beside this file's real path) made by
# phone.py: props, state, next (a pending change "EPOCH STATE"), no-driver, card, rooted, fs/,
# history. Output lines end with "\r\n" like the Windows tool. fastboot.py, devcon.py and
# phone.py load this file for the phone model.
import contextlib, fcntl, hashlib, os, posixpath, shlex, shutil, sys, time, zipfile

PHONES = os.environ.get("FAKE_PHONES_DIR") or os.path.join(os.path.dirname(os.path.realpath(__file__)), "phones")
RECOVERY_SECONDS = float(os.environ.get("FAKE_RECOVERY_SECONDS", "8"))
BOOT_SECONDS = float(os.environ.get("FAKE_BOOT_SECONDS", "3"))
MB = 1024 * 1024
FIXED_MOUNTS = [("/dev", 487 * MB, 486 * MB), ("/system", 1024 * MB, 223 * MB),
                ("/data", 2048 * MB, 1740 * MB), ("/cache", 123 * MB, 119 * MB)]


def out(text=""):
    sys.stdout.write(text + "\r\n")


def md5_of(path):
    with open(path, "rb") as f:
        return hashlib.md5(f.read()).hexdigest()


def resolve_local(path):
    """A path from the program: backslashes to '/', drive letter dropped, relative to the cwd,
    letter case forgiven (as MONO_IOMAP does)."""
    p = path.strip().replace("\\", "/")
    p = os.path.abspath(p[2:] if p[1:2] == ":" else p)
    cur = "/"
    for part in [] if os.path.exists(p) else p.strip("/").split("/"):
        try:
            cur = os.path.join(cur, next(n for n in os.listdir(cur) if n.lower() == part.lower()))
        except (OSError, StopIteration):
            return p
    return p if cur == "/" else cur


@contextlib.contextmanager
def locked():
    """One stand-in call at a time changes the phone folders (the program runs several at once)."""
    os.makedirs(PHONES, exist_ok=True)
    with open(os.path.join(PHONES, ".lock"), "w") as f:
        fcntl.flock(f, fcntl.LOCK_EX)
        yield


class Phone:
    at = None  # when a change took place, while settle() carries it out later

    def __init__(self, serial):
        self.serial, self.dir = serial, os.path.join(PHONES, serial)

    def read(self, name, default=""):
        try:
            with open(os.path.join(self.dir, name)) as f:
                return f.read()
        except OSError:
            return default

    def write(self, name, text):
        with open(os.path.join(self.dir, name), "w") as f:
            f.write(text)

    def props(self):
        return dict((k.strip(), v.strip()) for k, v in
                    (l.split("=", 1) for l in self.read("props").splitlines() if "=" in l))

    def set_props(self, props):
        self.write("props", "".join("%s=%s\n" % kv for kv in props.items()))

    def state(self):
        return self.read("state").strip() or "device"

    def has_driver(self):
        return not os.path.exists(os.path.join(self.dir, "no-driver"))

    def log(self, event):
        stamp = time.strftime("%Y-%m-%d %H:%M:%S ", time.localtime(self.at or time.time()))
        with open(os.path.join(self.dir, "history"), "a") as f:
            f.write(stamp + event + "\n")

    def set_state(self, state, after=None, then=None, at=None):
        """state now; with `after`, the phone becomes `then` that many seconds later."""
        self.write("state", state + "\n")
        self.write("next", "" if after is None else "%.3f %s\n" % ((at or time.time()) + after, then))

    def settle(self):
        """Carries out the changes whose time has come (each adb call is its own process)."""
        while True:
            parts = self.read("next").split()
            if len(parts) != 2 or time.time() < float(parts[0]):
                self.at = None
                return
            self.at, then = float(parts[0]), parts[1]
            if self.state() == "recovery":  # recovery does its work, then the phone boots
                self.run_recovery()
                self.set_state("booting", BOOT_SECONDS, then, at=self.at)
                continue
            self.set_state(then)
            with contextlib.suppress(OSError):
                os.remove(os.path.join(self.dir, "rooted"))
            self.log("boot: now in %s state" % then)

    def fs(self, devpath):
        """The phone's path in fs/ (/mnt/sdcard is /sdcard)."""
        p = posixpath.normpath("/" + devpath.strip().replace("\\", "/").lstrip("/"))
        for alias in ("/mnt/sdcard2", "/mnt/sdcard"):
            if p == alias or p.startswith(alias + "/"):
                p = p[4:]
                break
        return os.path.join(self.dir, "fs", p.lstrip("/"))

    def cards(self):
        """[(mount, size, free)] in bytes for each card (a folder fs/sdcard, fs/sdcard2); the file
        `card` has "SIZE_MB FREE_MB" a line: the free space before any file was put there."""
        sizes = [l.split() for l in self.read("card").splitlines() if l.strip()]
        result = []
        for i, mount in enumerate(["/sdcard", "/sdcard2"]):
            root = self.fs(mount)
            if not os.path.isdir(root):
                break
            size_mb, free_mb = sizes[i][:2] if i < len(sizes) else ("7680", "5632")
            used = sum(os.path.getsize(os.path.join(d, n)) for d, _, ns in os.walk(root) for n in ns)
            result.append((mount, int(size_mb) * MB, max(0, int(free_mb) * MB - used)))
        return result

    def run_recovery(self):
        """Recovery carries out /cache/recovery/command and extendedcommand, then deletes them."""
        lines = []
        for name in ("command", "extendedcommand"):
            path = self.fs("/cache/recovery/" + name)
            if os.path.isfile(path):
                with open(path) as f:
                    lines += [l.strip() for l in f if l.strip()]
                os.remove(path)
        if not lines:
            self.log("recovery: no command, nothing done")
        for line in lines:
            arg = line[line.find("(") + 1:line.rfind(")")].strip(" \\\"'")  # install_zip("x"); format("x");
            if line.startswith("--update_package="):
                self.install(line.split("=", 1)[1])
            elif line.startswith("install_zip("):
                self.install(arg)
            elif line == "--wipe_data" or (line.startswith("format(") and arg == "/data"):
                self.wipe("/data")
            elif line == "--wipe_cache" or (line.startswith("format(") and arg == "/cache"):
                self.wipe("/cache")
            else:
                self.log("recovery: unknown command line: " + line)
        os.makedirs(self.fs("/cache/recovery"), exist_ok=True)
        with open(self.fs("/cache/recovery/last_log"), "w") as f:
            f.write("\n".join(lines) + "\n")

    def install(self, devpath):
        local = self.fs(devpath)
        if not os.path.isfile(local):
            self.log("recovery: install %s failed: no such file" % devpath)
            return
        self.log("recovery: install %s size=%d md5=%s" % (devpath, os.path.getsize(local), md5_of(local)))
        try:  # a package that carries system/build.prop sets the phone's properties
            with zipfile.ZipFile(local) as z:
                text = z.read("system/build.prop").decode("utf-8", "replace")
        except (KeyError, OSError, zipfile.BadZipFile):
            return
        props = self.props()
        props.update((k.strip(), v.strip()) for k, v in
                     (l.split("=", 1) for l in text.splitlines() if "=" in l and not l.startswith("#")))
        self.set_props(props)

    def wipe(self, mount):
        shutil.rmtree(self.fs(mount), ignore_errors=True)
        os.makedirs(self.fs(mount))
        self.log("recovery: wipe %s" % mount)


def all_phones():
    names = sorted(os.listdir(PHONES)) if os.path.isdir(PHONES) else []
    return [Phone(n) for n in names if os.path.isfile(os.path.join(PHONES, n, "state"))]


def size_text(n):
    for unit, scale in (("G", 1 << 30), ("M", MB), ("K", 1024)):
        if n >= scale:
            return ("%.1f%s" if n / scale < 10 else "%d%s") % (n / scale, unit)
    return "0K"


def shell(phone, args):
    line = " ".join(args)  # adb joins its arguments into one command line for the phone's shell
    try:
        words = shlex.split(line)
    except ValueError:
        words = line.split()
    sh = "/sbin/sh" if phone.state() == "recovery" else "/system/bin/sh"
    cmd, rest = (words[0], words[1:]) if words else ("", [])
    paths = [w for w in rest if not w.startswith("-")]
    if cmd == "getprop" and sh == "/sbin/sh":  # recovery has no getprop
        out(sh + ": getprop: not found")
    elif cmd == "getprop":
        props = phone.props()
        out(props.get(paths[0], "") if paths else "\r\n".join("[%s]: [%s]" % kv for kv in sorted(props.items())))
    elif cmd == "echo":
        op = next((o for o in (">>", ">") if o in rest[:-1]), None)
        if not op:
            out(" ".join(rest))
            return 0
        target, text = rest[rest.index(op) + 1], " ".join(rest[:rest.index(op)])
        if not os.path.isdir(os.path.dirname(phone.fs(target))):
            out("%s: can't create %s: No such file or directory" % (sh, target))
            return 1
        with open(phone.fs(target), "a" if op == ">>" else "w") as f:
            f.write(text + "\n")
        phone.log("shell: echo %s %s %s" % (text, op, target))
    elif cmd == "mkdir":
        for p in paths:
            if os.path.exists(phone.fs(p)) or not os.path.isdir(os.path.dirname(phone.fs(p))):
                out("mkdir failed for %s, %s" % (p, "File exists" if os.path.exists(phone.fs(p)) else "No such file or directory"))
            else:
                os.mkdir(phone.fs(p))
                phone.log("shell: mkdir " + p)
    elif cmd in ("ls", "rm"):
        for p in paths:
            local = phone.fs(p)
            if not os.path.lexists(local):
                out(("rm failed for %s, No such file or directory" if cmd == "rm" else "%s: No such file or directory") % p)
            elif cmd == "rm":
                shutil.rmtree(local) if os.path.isdir(local) else os.remove(local)
                phone.log("shell: rm " + p)
            elif "-l" not in rest:
                out("\r\n".join(sorted(os.listdir(local))) if os.path.isdir(local) else p)
            else:
                isdir = os.path.isdir(local)
                for n in sorted(os.listdir(local)) if isdir else [os.path.basename(local)]:
                    f = os.path.join(local if isdir else os.path.dirname(local), n)
                    stamp = time.strftime("%Y-%m-%d %H:%M", time.localtime(os.path.getmtime(f)))
                    if os.path.isdir(f):
                        out("drwxrwxr-x root     root              %s %s" % (stamp, n))
                    else:
                        out("-rw-rw-r-- system   sdcard_rw %8d %s %s" % (os.path.getsize(f), stamp, n))
    elif cmd == "df":
        rows = FIXED_MOUNTS + [("/mnt" + m, s, f) for m, s, f in phone.cards()]
        if paths:  # "df /sdcard" shows the path as asked
            want = posixpath.normpath(paths[0])
            rows = [(want, s, f) for m, s, f in rows if want in (m, m.replace("/mnt/", "/", 1))]
            if not rows:
                out("%s: No such file or directory" % paths[0])
                return 1
        out("%-20s %7s %7s %7s   %s" % ("Filesystem", "Size", "Used", "Free", "Blksize"))
        for m, s, f in rows:
            out("%-20s %7s %7s %7s   4096" % (m, size_text(s), size_text(s - f), size_text(f)))
    elif cmd:
        out("%s: %s: not found" % (sh, cmd))
    return 0


def push(phone, local, remote):
    src, dst = resolve_local(local), phone.fs(remote)
    if not os.path.isfile(src):
        out("cannot stat '%s': No such file or directory" % local)
        return 1
    dst = os.path.join(dst, os.path.basename(src)) if os.path.isdir(dst) else dst
    size = os.path.getsize(src)
    room = [free + (os.path.getsize(dst) if os.path.isfile(dst) else 0)
            for mount, _, free in phone.cards() if dst.startswith(phone.fs(mount) + "/")]
    if not os.path.isdir(os.path.dirname(dst)) or (room and size > room[0]):
        why = "No space left on device" if room else "No such file or directory"
        out("failed to copy '%s' to '%s': %s" % (local, remote, why))
        return 1
    start = time.time()
    shutil.copyfile(src, dst)
    took = max(time.time() - start, 0.001)
    out("%d KB/s (%d bytes in %.3fs)" % (size / 1024 / took, size, took))
    phone.log("push %s -> %s size=%d md5=%s" % (local, remote, size, md5_of(dst)))
    return 0


def main(argv):
    serial = None
    if len(argv) >= 2 and argv[0] == "-s":
        serial, argv = argv[1], argv[2:]
    cmd, rest = (argv[0], argv[1:]) if argv else ("", [])
    with locked():
        phones = all_phones()
        for p in phones:
            p.settle()
        listed = [p for p in phones if p.has_driver() and p.state() in ("device", "recovery", "offline")]
        chosen = [p for p in listed if serial in (None, p.serial)]
        phone = chosen[0] if len(chosen) == 1 else None
        if cmd == "devices":
            out("List of devices attached ")
            for p in listed:
                out("%s\t%s" % (p.serial, p.state()))
            out()
        elif cmd in ("kill-server", "start-server"):
            pass
        elif cmd not in ("shell", "push", "root", "remount", "reboot") or (cmd == "push" and len(rest) != 2):
            out("adb: unknown command %s (stand-in)" % " ".join(argv))
            return 1
        elif not phone or phone.state() == "offline":
            out("error: device offline" if phone else "error: more than one device and emulator"
                if chosen else "error: device not found")
            return 1
        elif cmd == "shell":
            return shell(phone, rest)
        elif cmd == "push":
            return push(phone, rest[0], rest[1])
        elif cmd == "root":
            rooted = os.path.exists(os.path.join(phone.dir, "rooted"))
            out("adbd is already running as root" if rooted else "restarting adbd as root")
            phone.write("rooted", "")
            phone.log("adb root")
        elif cmd == "remount":
            out("remount succeeded")
        else:
            target = (rest or ["device"])[0]
            phone.log("adb reboot " + " ".join(rest))
            if target == "recovery":
                phone.set_state("recovery", RECOVERY_SECONDS, "device")
            else:
                phone.set_state("booting", BOOT_SECONDS, "bootloader" if target == "bootloader" else "device")
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
