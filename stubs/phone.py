#!/usr/bin/env python3
# Stand-in for the person at the USB cable: plugs fake phones in and out for the adb, fastboot
# and devcon stand-ins (same folder $FAKE_PHONES_DIR/<serial>/, see adb.py) and shows them.
#   phone.py add SERIAL --kind stock|online|mtk|os|unsupported [--no-driver] [--no-card]
#            [--card-free-mb N] [--cards N] [--sdk N] [--state STATE]
#   phone.py remove SERIAL | show SERIAL | list | state SERIAL [STATE]
import argparse, os, shutil, sys, time

sys.dont_write_bytecode = True


# the phone model lives in adb.py, beside this file's real path (tools/*.exe are links to it)
sys.path.insert(0, os.path.dirname(os.path.realpath(__file__)))
import adb  # noqa: E402
# kind -> (model, device, extra props)
KINDS = {
    "stock": ("Fake Stock", "fakestock", {}),
    "online": ("Fake Online", "fakeonline", {}),
    "mtk": ("Fake MTK", "fakemtk", {"ro.mediatek.platform": "MT6589"}),
    "os": ("Fake OS", "fakeos", {"ro.galtetia.version": "4.1.0", "ro.galtetia.version.type": "0"}),
    "unsupported": ("Fake Unsupported", "fakeunsupported", {}),
}


def add(a):
    model, device, extra = KINDS[a.kind]
    phone = adb.Phone(a.serial)
    shutil.rmtree(phone.dir, ignore_errors=True)
    os.makedirs(phone.fs("/cache/recovery"))
    os.makedirs(phone.fs("/data"))
    with open(phone.fs("/data/user-data.txt"), "w") as f:
        f.write("the user's contacts, messages and apps\n")
    with open(phone.fs("/cache/recovery/last_log"), "w") as f:
        f.write("")
    props = {"ro.product.model": model, "ro.product.device": device, "ro.product.brand": "fake",
             "ro.build.version.sdk": a.sdk or ("16" if a.kind == "os" else "15"),
             "ro.serialno": a.serial, "ro.galtetia.version": "", "ro.galtetia.version.type": ""}
    props.update(extra)
    phone.set_props(props)
    cards = 0 if a.no_card else a.cards
    for i in range(cards):
        os.makedirs(phone.fs("/sdcard" if i == 0 else "/sdcard%d" % (i + 1)))
    phone.write("card", "".join("%d %d\n" % (a.card_size_mb, a.card_free_mb) for _ in range(cards)))
    if a.no_driver:
        phone.write("no-driver", "")
    phone.set_state(a.state)
    phone.log("plugged in: kind=%s driver=%s cards=%d" % (a.kind, "no" if a.no_driver else "yes", cards))
    print("plugged in %s (%s) at %s" % (a.serial, model, phone.dir))


def show(serial):
    phone = adb.Phone(serial)
    if not os.path.isdir(phone.dir):
        sys.exit("no phone %s in %s" % (serial, adb.PHONES))
    with adb.locked():
        phone.settle()
    print("folder:", phone.dir)
    nxt = phone.read("next").split()
    print("state:", phone.state(), "(becomes %s in %.1f s)" % (nxt[1], float(nxt[0]) - time.time())
          if len(nxt) == 2 else "")
    print("driver:", "installed" if phone.has_driver() else "missing")
    print("props:")
    for k, v in phone.props().items():
        print("   %s=%s" % (k, v))
    print("cards:", ", ".join("%s size=%s free=%s" % (m, adb.size_text(s), adb.size_text(f))
                              for m, s, f in phone.cards()) or "none")
    print("files:")
    root = os.path.join(phone.dir, "fs")
    for d, dirs, names in sorted(os.walk(root)):
        dirs.sort()
        for n in sorted(names):
            path = os.path.join(d, n)
            print("   /%s (%d bytes)" % (os.path.relpath(path, root), os.path.getsize(path)))
    print("history:")
    sys.stdout.write("".join("   " + l for l in phone.read("history").splitlines(True)))


def main():
    ap = argparse.ArgumentParser(description="plug fake phones in and out")
    sub = ap.add_subparsers(dest="cmd", required=True)
    a = sub.add_parser("add")
    a.add_argument("serial")
    a.add_argument("--kind", choices=sorted(KINDS), default="stock")
    a.add_argument("--no-driver", action="store_true")
    a.add_argument("--no-card", action="store_true")
    a.add_argument("--cards", type=int, default=1)
    a.add_argument("--card-size-mb", type=int, default=7680)
    a.add_argument("--card-free-mb", type=int, default=5632)
    a.add_argument("--sdk")
    a.add_argument("--state", default="device", choices=["device", "recovery", "bootloader", "offline"])
    for name in ("remove", "show", "state"):
        s = sub.add_parser(name)
        s.add_argument("serial")
        if name == "state":
            s.add_argument("value", nargs="?")
    sub.add_parser("list")
    args = ap.parse_args()
    if args.cmd == "add":
        with adb.locked():
            add(args)
    elif args.cmd == "remove":
        with adb.locked():
            shutil.rmtree(adb.Phone(args.serial).dir, ignore_errors=True)
        print("unplugged", args.serial)
    elif args.cmd == "show":
        show(args.serial)
    elif args.cmd == "state":
        with adb.locked():
            phone = adb.Phone(args.serial)
            phone.settle()
            if args.value:
                phone.set_state(args.value)
                phone.log("state set by hand: " + args.value)
            print(phone.state())
    else:
        with adb.locked():
            for p in adb.all_phones():
                p.settle()
                print("%s\t%s\t%s\t%s" % (p.serial, p.state(), p.props().get("ro.product.model"),
                                          "driver" if p.has_driver() else "no-driver"))


if __name__ == "__main__":
    main()
