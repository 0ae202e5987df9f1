#!/usr/bin/env python3
# Stand-in for adb.exe (Android Debug Bridge) on a machine without phones. Each fake phone is a
# folder $FAKE_PHONES_DIR/<serial>/ (default: "phones" beside this file's real path) made by
# phone.py: props, state, next (a pending change "EPOCH STATE"), no-driver, card, fs/, history.
# Output lines end with "\r\n" like the Windows tool. fastboot.py, devcon.py and phone.py load
# this file for the phone model.
import contextlib, fcntl, hashlib, os, posixpath, shlex, shutil, sys, time, zipfile

HERE = os.path.dirname(os.path.realpath(__file__))
PHONES = os.environ.get("FAKE_PHONES_DIR") or os.path.join(HERE, "phones")
RECOVERY_SECONDS = float(os.environ.get("FAKE_RECOVERY_SECONDS", "8"))
BOOT_SECONDS = float(os.environ.get("FAKE_BOOT_SECONDS", "3"))
MB = 1024 * 1024
FIXED_MOUNTS = [("/dev", 487 * MB, 487 * MB - 65536), ("/system", 1024 * MB, 223 * MB),
                ("/data", 2048 * MB, 1740 * MB), ("/cache", 123 * MB, 119 * MB)]


def out(text=""):
    sys.stdout.write(text + "\r\n")


def md5_of(path):
    h = hashlib.md5()
    with open(path, "rb") as f:
        for block in iter(lambda: f.read(1 << 20), b""):
            h.update(block)
    return h.hexdigest()


def resolve_local(path):
    """A path from the program: backslashes to '/', drive letter dropped, relative to the cwd,
    letter case forgiven (as MONO_IOMAP does)."""
    p = path.strip().replace("\\", "/")
    if len(p) > 1 and p[1] == ":":
        p = p[2:]
    p = os.path.abspath(p)
    if os.path.exists(p):
        return p
    cur = "/"
    for part in p.strip("/").split("/"):
        try:
            cur = os.path.join(cur, next(n for n in os.listdir(cur) if n.lower() == part.lower()))
        except (OSError, StopIteration):
            return p
    return cur


@contextlib.contextmanager
def locked():
    os.makedirs(PHONES, exist_ok=True)
    with open(os.path.join(PHONES, ".lock"), "w") as f:
        fcntl.flock(f, fcntl.LOCK_EX)
        yield


class Phone:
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
        lines = (l.split("=", 1) for l in self.read("props").splitlines() if "=" in l)
        return {k.strip(): v.strip() for k, v in lines}

    def set_props(self, props):
        self.write("props", "".join("%s=%s\n" % kv for kv in props.items()))

    def state(self):
        return self.read("state", "device").strip() or "device"

    def has_driver(self):
        return not os.path.exists(os.path.join(self.dir, "no-driver"))

    def is_mtk(self):
        return bool(self.props().get("ro.mediatek.platform"))

    at = None  # the time a change took place, when it is carried out later (see settle)

    def log(self, event):
        stamp = time.strftime("%Y-%m-%d %H:%M:%S ", time.localtime(self.at or time.time()))
        with open(os.path.join(self.dir, "history"), "a") as f:
            f.write(stamp + event + "\n")

    def set_state(self, state, after=None, then=None, at=None):
        """state now; with `after`, the phone becomes `then` that many seconds later."""
        self.write("state", state + "\n")
        nxt = os.path.join(self.dir, "next")
        if after is None:
            if os.path.exists(nxt):
                os.remove(nxt)
        else:
            self.write("next", "%.3f %s\n" % ((at or time.time()) + after, then))

    def settle(self):
        """Carries out the changes whose time has come (each adb call is its own process)."""
        while True:
            parts = self.read("next").split()
            if len(parts) != 2 or time.time() < float(parts[0]):
                self.at = None
                return
            when, then = float(parts[0]), parts[1]
            self.at = when
            if self.state() == "recovery":
                self.run_recovery()
                self.set_state("booting", BOOT_SECONDS, then, at=when)
                continue
            self.set_state(then)
            with contextlib.suppress(OSError):
                os.remove(os.path.join(self.dir, "rooted"))
            self.log("boot: now in %s state" % then)

    def fs(self, devpath):
        p = posixpath.normpath("/" + devpath.strip().replace("\\", "/"))
        for alias, real in (("/mnt/sdcard2", "/sdcard2"), ("/mnt/sdcard", "/sdcard")):
            if p == alias or p.startswith(alias + "/"):
                p = real + p[len(alias):]
        return os.path.join(self.dir, "fs", p.lstrip("/"))

    def cards(self):
        """[(mount, size_bytes, free_bytes)] for each card; file `card`: "SIZE_MB FREE_MB" a line."""
        sizes = [l.split() for l in self.read("card").splitlines() if l.strip()]
        result = []
        for i, mount in enumerate(["/sdcard", "/sdcard2", "/sdcard3"]):
            root = self.fs(mount)
            if not os.path.isdir(root):
                break
            size_mb, free_mb = (sizes[i] + ["0", "0"])[:2] if i < len(sizes) else ("7680", "5632")
            used = sum(os.path.getsize(os.path.join(d, n)) for d, _, ns in os.walk(root) for n in ns)
            result.append((mount, int(size_mb) * MB, max(0, int(free_mb) * MB - used)))
        return result

    def run_recovery(self):
        """Recovery carries out /cache/recovery/command and extendedcommand, then deletes them."""
        lines = []
        for name in ("command", "extendedcommand"):
            path = self.fs("/cache/recovery/" + name)
            if os.path.isfile(path):
                lines += [l.strip() for l in open(path).read().splitlines() if l.strip()]
                os.remove(path)
        if not lines:
            self.log("recovery: no command, nothing done")
        for line in lines:
            arg = line[line.find("(") + 1:line.rfind(")")].strip(" \\\"'") if "(" in line else ""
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
        try:  # a ROM package that carries system/build.prop sets the phone's properties
            with zipfile.ZipFile(local) as z:
                text = z.read("system/build.prop").decode("utf-8", "replace")
        except (KeyError, OSError, zipfile.BadZipFile):
            return
        props = self.props()
        props.update((k.strip(), v.strip()) for k, v in
                     (l.split("=", 1) for l in text.splitlines() if "=" in l and not l.startswith("#")))
        self.set_props(props)

    def wipe(self, mount):
        root = self.fs(mount)
        shutil.rmtree(root, ignore_errors=True)
        os.makedirs(root)
        self.log("recovery: wipe %s" % mount)


def all_phones():
    if not os.path.isdir(PHONES):
        return []
    return [Phone(n) for n in sorted(os.listdir(PHONES))
            if not n.startswith(".") and os.path.isfile(os.path.join(PHONES, n, "state"))]


def size_text(n):
    for unit, scale in (("G", 1 << 30), ("M", MB), ("K", 1024)):
        if n >= scale:
            v = n / scale
            return ("%.1f%s" if v < 10 else "%d%s") % (v, unit)
    return "%dK" % (n // 1024)


def shell(phone, args):
    line = " ".join(args)  # adb joins its arguments into one command line for the phone's shell
    try:
        words = shlex.split(line)
    except ValueError:
        words = line.split()
    sh = "/sbin/sh" if phone.state() == "recovery" else "/system/bin/sh"
    cmd, rest = (words[0], words[1:]) if words else ("", [])
    paths = [w for w in rest if not w.startswith("-")]
    if cmd == "getprop":  # recovery has no getprop
        out(sh + ": getprop: not found" if phone.state() == "recovery" else phone.props().get(paths[0], ""))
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
    elif cmd in ("ls", "rm", "mkdir"):
        for p in paths:
            local = phone.fs(p)
            if cmd == "mkdir" and (os.path.exists(local) or not os.path.isdir(os.path.dirname(local))):
                out("mkdir failed for %s, %s" % (p, "File exists" if os.path.exists(local) else "No such file or directory"))
            elif cmd == "mkdir":
                os.mkdir(local)
                phone.log("shell: mkdir " + p)
            elif not os.path.lexists(local):
                out(("rm failed for %s, No such file or directory" if cmd == "rm" else "%s: No such file or directory") % p)
            elif cmd == "rm":
                shutil.rmtree(local) if os.path.isdir(local) else os.remove(local)
                phone.log("shell: rm " + p)
            else:
                isdir = os.path.isdir(local)
                for n in sorted(os.listdir(local)) if isdir else [os.path.basename(local)]:
                    f = os.path.join(local if isdir else os.path.dirname(local), n)
                    stamp = time.strftime("%Y-%m-%d %H:%M", time.localtime(os.path.getmtime(f)))
                    kind = "drwxrwxr-x root     root    " if os.path.isdir(f) else "-rw-rw-r-- system   sdcard_rw"
                    size = "" if os.path.isdir(f) else os.path.getsize(f)
                    out("%s %8s %s %s" % (kind, size, stamp, n) if "-l" in rest else n)
    elif cmd == "df":
        rows = FIXED_MOUNTS + [("/mnt" + m, s, f) for m, s, f in phone.cards()]
        if paths:
            want = posixpath.normpath(paths[0])
            rows = [(want, s, f) for m, s, f in rows if want in (m, m.replace("/mnt/", "/", 1))]
            if not rows:
                out("%s: No such file or directory" % paths[0])
                return 1
        table = [("Filesystem", "Size", "Used", "Free", "Blksize")]
        for row in table + [(m, size_text(s), size_text(s - f), size_text(f), "4096") for m, s, f in rows]:
            out("%-20s %7s %7s %7s   %s" % row)
    elif cmd:
        out("%s: %s: not found" % (sh, cmd))
    return 0


def push(phone, local, remote):
    src = resolve_local(local)
    if not os.path.isfile(src):
        out("cannot stat '%s': No such file or directory" % local)
        return 1
    dst = phone.fs(remote)
    if os.path.isdir(dst):
        dst = os.path.join(dst, os.path.basename(src))
    size = os.path.getsize(src)
    if not os.path.isdir(os.path.dirname(dst)):
        out("failed to copy '%s' to '%s': No such file or directory" % (local, remote))
        return 1
    for mount, _, free in phone.cards():
        if dst.startswith(phone.fs(mount) + "/"):
            room = free + (os.path.getsize(dst) if os.path.isfile(dst) else 0)
            if size > room:
                out("failed to copy '%s' to '%s': No space left on device" % (local, remote))
                return 1
    start = time.time()
    shutil.copyfile(src, dst)
    took = max(time.time() - start, 0.001)
    out("%d KB/s (%d bytes in %.3fs)" % (size / 1024 / took, size, took))
    phone.log("push %s -> %s size=%d md5=%s" % (local, remote, size, md5_of(dst)))
    return 0


def main(argv):
    serial = None
    while argv and argv[0] in ("-s", "-d", "-e"):
        serial = argv[1] if argv[0] == "-s" and len(argv) > 1 else serial
        argv = argv[2:] if argv[0] == "-s" else argv[1:]
    if not argv:
        out("Android Debug Bridge version 1.0.31 (stand-in)")
        return 1
    cmd, rest = argv[0], argv[1:]
    with locked():
        phones = all_phones()
        for p in phones:
            p.settle()
        listed = [p for p in phones if p.has_driver() and p.state() in ("device", "recovery", "offline")]
        if cmd == "devices":
            out("List of devices attached ")
            for p in listed:
                out("%s\t%s" % (p.serial, p.state()))
            out()
            return 0
        if cmd in ("kill-server", "start-server"):
            return 0
        chosen = [p for p in listed if serial in (None, p.serial)]
        if not chosen:
            out("error: device not found")
            return 1
        if len(chosen) > 1:
            out("error: more than one device and emulator")
            return 1
        phone = chosen[0]
        if phone.state() == "offline":
            out("error: device offline")
            return 1
        if cmd == "shell":
            return shell(phone, rest)
        if cmd == "push" and len(rest) == 2:
            return push(phone, rest[0], rest[1])
        if cmd == "root":
            rooted = os.path.exists(os.path.join(phone.dir, "rooted"))
            out("adbd is already running as root" if rooted else "restarting adbd as root")
            phone.write("rooted", "")
            phone.log("adb root")
            return 0
        if cmd == "remount":
            out("remount succeeded")
            return 0
        if cmd == "reboot":
            target = rest[0] if rest else "device"
            phone.log("adb reboot " + (rest[0] if rest else ""))
            if target == "recovery":
                phone.set_state("recovery", RECOVERY_SECONDS, "device")
            else:
                phone.set_state("booting", BOOT_SECONDS, "bootloader" if target == "bootloader" else "device")
            return 0
        out("adb: unknown command %s" % " ".join(argv))
        return 1


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
