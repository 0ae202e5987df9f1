#!/usr/bin/env python3
# Stand-in for the ROM update server that the flash tool asks (ServerUrl in App.config).
# Plain-text protocol, one "Key=Value" line each, UTF-8; links point back at this server:
#   GET /ping                                -> "ok"
#   GET /device?device=D                     -> Supported=1|0, PatchLink, RecoveryUrl, ImageUrl
#   GET /onlinelist                          -> the first-flash-online devices, one a line
#   GET /upgrade?device=D&version=V&line=dev|stable
#       -> NewVersion, FullPackSize ("80M": whole MiB, rounded up), FullPackDownloadPath,
#          UpgradePackDownloadPath (pack from V to NewVersion, empty if none), FullId,
#          FullHash (MD5 of the full pack); all empty when the device has no such line
#   GET|HEAD /files/NAME                     -> the file, with Content-Length, at
#                                               UPDATE_SERVER_RATE_KB KB/s (default 4096)
# Devices are keyed by ro.product.device; an unknown device answers Supported=0.
# Sizes and MD5s are computed from the served files. Missing files are made by make_packs.py.
# Usage: update_server.py [--port N] [--files DIR] [--catalog FILE]  (port also from
# UPDATE_SERVER_PORT, default 8631; files default to $TMPDIR/valralio_packs)
import argparse
import hashlib
import json
import os
import sys
import tempfile
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
sys.path.insert(0, HERE)
import make_packs  # noqa: E402

CATALOG = {}
RATE_KB = int(os.environ.get("UPDATE_SERVER_RATE_KB", "4096"))  # files go out at this many KB/s
FILES = ""
_md5_cache = {}


def md5_of(path):
    st = os.stat(path)
    key = (path, st.st_size, st.st_mtime)
    if key not in _md5_cache:
        h = hashlib.md5()
        with open(path, "rb") as f:
            for block in iter(lambda: f.read(1 << 16), b""):
                h.update(block)
        _md5_cache[key] = h.hexdigest()
    return _md5_cache[key]


def size_text(path):
    mib = 1024 * 1024
    return "%dM" % max(1, (os.path.getsize(path) + mib - 1) // mib)


class Handler(BaseHTTPRequestHandler):
    def base(self):
        host = self.headers.get("Host") or "127.0.0.1:%d" % self.server.server_address[1]
        return "http://%s/" % host

    def link(self, name):
        return self.base() + "files/" + quote(name) if name else ""

    def answer(self, text, code=200, head=False):
        body = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if not head:
            self.wfile.write(body)

    def pairs(self, items, head):
        self.answer("".join("%s=%s\r\n" % kv for kv in items), head=head)

    def do_HEAD(self):
        self.do_GET(head=True)

    def do_GET(self, head=False):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        path = url.path.rstrip("/") or "/"
        devices = CATALOG["devices"]
        if path == "/ping":
            self.answer("ok\r\n", head=head)
        elif path == "/onlinelist":
            self.answer("".join(n + "\r\n" for n in CATALOG.get("online_first_flash", [])), head=head)
        elif path == "/device":
            dev = devices.get(q.get("device", ""), {})
            self.pairs([("Supported", "1" if dev.get("supported") else "0"),
                        ("PatchLink", self.link(dev.get("patch"))),
                        ("RecoveryUrl", self.link(dev.get("recovery"))),
                        ("ImageUrl", self.link(dev.get("picture")))], head)
        elif path == "/upgrade":
            device = q.get("device", "")
            line = devices.get(device, {}).get("lines", {}).get(q.get("line", ""))
            if not line:
                self.pairs([(k, "") for k in ("NewVersion", "FullPackSize", "FullPackDownloadPath",
                                              "UpgradePackDownloadPath", "FullId", "FullHash")], head)
                return
            full = os.path.join(FILES, line["full"])
            upgrade = line.get("upgrades", {}).get(q.get("version", ""))
            self.pairs([("NewVersion", line["version"]),
                        ("FullPackSize", size_text(full)),
                        ("FullPackDownloadPath", self.link(line["full"])),
                        ("UpgradePackDownloadPath", self.link(upgrade)),
                        ("FullId", "%s-%s-%s" % (device, q.get("line"), line["version"])),
                        ("FullHash", md5_of(full))], head)
        elif path.startswith("/files/"):
            name = unquote(path[len("/files/"):])
            full = os.path.join(FILES, name)
            if "/" in name or "\\" in name or name.startswith(".") or not os.path.isfile(full):
                self.answer("not found\r\n", 404, head)
                return
            self.send_response(200)
            self.send_header("Content-Type", "image/png" if name.endswith(".png") else "application/octet-stream")
            self.send_header("Content-Length", str(os.path.getsize(full)))
            self.end_headers()
            if not head:
                with open(full, "rb") as f:
                    for block in iter(lambda: f.read(RATE_KB * 1024 // 10), b""):
                        self.wfile.write(block)
                        time.sleep(0.1)
        else:
            self.answer("not found\r\n", 404, head)


def main():
    global CATALOG, FILES
    ap = argparse.ArgumentParser(description="Stand-in ROM update server.")
    ap.add_argument("--port", type=int, default=int(os.environ.get("UPDATE_SERVER_PORT", "8631")))
    ap.add_argument("--files", default=os.path.join(tempfile.gettempdir(), "valralio_packs"))
    ap.add_argument("--catalog", default=os.path.join(HERE, "catalog.json"))
    args = ap.parse_args()
    with open(args.catalog, encoding="utf-8") as f:
        CATALOG = json.load(f)
    FILES = os.path.abspath(args.files)
    make_packs.make_all(FILES, CATALOG, only_missing=True)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("update server on http://127.0.0.1:%d/ serving %s" % (args.port, FILES), flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
