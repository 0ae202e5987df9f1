#!/usr/bin/env bash
# Starts ValraLio with the stand-ins of stubs/: builds the program, serves the update server
# stand-in on 127.0.0.1 (the ServerUrl setting), puts the fake adb, fastboot and devcon where
# the AdbFolder/DriverFolder settings look, the fake xdg-open first on PATH, and runs the
# program under Mono with MONO_IOMAP=all (the display is the caller's: use xvfb-run or a desktop).
# Plug fake phones in with stubs/phone.py before or while it runs.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
dotnet build "$root/DalleraProductXunwa" -c Release -v q -nologo >/dev/null
out="$root/DalleraProductXunwa/bin/Release/net48"
mkdir -p "$out/tools"
ln -sf "$here/adb.py" "$out/tools/adb.exe"
ln -sf "$here/fastboot.py" "$out/tools/fastboot.exe"
ln -sf "$here/devcon.py" "$out/tools/devcon.exe"
export FAKE_PHONES_DIR=${FAKE_PHONES_DIR:-$here/phones}
mkdir -p "$FAKE_PHONES_DIR"
python3 "$here/update_server.py" --port 8631 --files "${PACKS_DIR:-$here/packs}" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
export PATH="$here:$PATH"
export MONO_IOMAP=all
cd "$out"
# Mono names a process after its binary: the runtime runs under the program's name, as the
# program's own process is named on Windows (its single-instance check looks for "ValraLio").
runtime=$(readlink -f "$(command -v mono)")
cmp -s "$runtime" ValraLio || cp "$runtime" ValraLio
./ValraLio ValraLio.exe
