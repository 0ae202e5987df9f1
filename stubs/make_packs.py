#!/usr/bin/env python3
# Stand-in for the ROM files of the update server: makes every file that catalog.json names
# (ROM pack zips of some MB, the zipped recovery with recovery.img, boot.img and an MTK scatter file
# at its root, a patch zip, and the phone picture PNG) so that no binary is committed.
# Usage: make_packs.py DIR [--catalog catalog.json]
import argparse
import hashlib
import json
import os
import struct
import zipfile
import zlib

HERE = os.path.dirname(os.path.abspath(__file__))
DATE = (2020, 1, 1, 0, 0, 0)  # fixed, so every run gives the same bytes and MD5s
PACK_MB = 24  # a ROM pack's payload: the program shows sizes and speed in whole MB


def filler(seed, size):
    """size bytes derived from seed (differs per file, same on every run): a 64 KiB block of
    chained hashes, repeated."""
    out, block = b"", seed.encode()
    while len(out) < 65536:
        block = hashlib.sha256(block).digest()
        out += block
    return (out * (size // 65536 + 1))[:size]


def write_zip(path, entries):
    with zipfile.ZipFile(path, "w", zipfile.ZIP_STORED) as z:
        for name, data in entries:
            z.writestr(zipfile.ZipInfo(name, DATE), data)


def make_pack(path, name):
    write_zip(path, [
        ("META-INF/com/google/android/updater-script", "ui_print(\"fake rom %s\");\n" % name),
        ("system/build.prop", "ro.fake.pack=%s\n" % name),
        ("payload.bin", filler(name, PACK_MB * 1024 * 1024)),
    ])


def make_recovery(path, name):
    scatter = ("# fake MT6589 scatter file (%s)\n"
               "PRELOADER 0x0\nDSP_BL 0x40000\nMBR 0x600000\nRECOVERY 0x1a00000\n"
               "BOOTIMG 0x1400000\nANDROID 0x2400000\n" % name)
    write_zip(path, [
        ("recovery.img", b"ANDROID!" + filler(name + "/recovery", 4096)),
        ("boot.img", b"ANDROID!" + filler(name + "/boot", 4096)),
        ("MT6589_Android_scatter.txt", scatter),
    ])


def png_chunk(kind, data):
    return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xFFFFFFFF)


def make_png(path, width=240, height=430):
    """A plain phone drawing: dark body with rounded corners, light screen, round home button."""
    rows = []
    for y in range(height):
        row = bytearray(b"\x00")  # filter type 0
        for x in range(width):
            color = (255, 255, 255)
            dx, dy = min(x - 20, 219 - x), min(y - 10, 419 - y)
            if dx >= 0 and dy >= 0 and not (dx < 16 and dy < 16 and (16 - dx) ** 2 + (16 - dy) ** 2 > 256):
                color = (48, 52, 60)
                if 32 <= x < 208 and 60 <= y < 350:
                    color = (120, 170, 220)
                elif (x - 120) ** 2 + (y - 385) ** 2 <= 196:
                    color = (90, 95, 105)
            row += bytes(color)
        rows.append(bytes(row))
    ihdr = struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0)
    with open(path, "wb") as f:
        f.write(b"\x89PNG\r\n\x1a\n" + png_chunk(b"IHDR", ihdr)
                + png_chunk(b"IDAT", zlib.compress(b"".join(rows), 9)) + png_chunk(b"IEND", b""))


def catalog_files(catalog):
    """(file name, maker) for every file the catalog names."""
    files = {}
    for dev in catalog["devices"].values():
        if dev.get("recovery"):
            files[dev["recovery"]] = make_recovery
        if dev.get("picture"):
            files[dev["picture"]] = lambda p, n: make_png(p)
        if dev.get("patch"):
            files[dev["patch"]] = make_pack
        for line in dev.get("lines", {}).values():
            files[line["full"]] = make_pack
            for name in line.get("upgrades", {}).values():
                files[name] = make_pack
    return files


def make_all(folder, catalog, only_missing=False):
    os.makedirs(folder, exist_ok=True)
    for name, maker in sorted(catalog_files(catalog).items()):
        path = os.path.join(folder, name)
        if not (only_missing and os.path.exists(path)):
            maker(path, name)


def main():
    ap = argparse.ArgumentParser(description="Make the update server's test files.")
    ap.add_argument("folder")
    ap.add_argument("--catalog", default=os.path.join(HERE, "catalog.json"))
    args = ap.parse_args()
    with open(args.catalog, encoding="utf-8") as f:
        catalog = json.load(f)
    make_all(args.folder, catalog)
    for name in sorted(os.listdir(args.folder)):
        print("%8d  %s" % (os.path.getsize(os.path.join(args.folder, name)), name))


if __name__ == "__main__":
    main()
