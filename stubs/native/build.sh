#!/bin/sh
# Builds the native stand-ins (win32.c, mtkflash.c) into the program's output folder and writes
# the Mono dllmap config that points the library's P/Invokes at them.
#   usage: stubs/native/build.sh OUTPUT_FOLDER      (the folder holding ValraLio.exe and DalleraProduct.dll)
# The builds of the program and of the tests run it on their output folder.
set -e
if [ $# -ne 1 ]; then
    echo "usage: $0 OUTPUT_FOLDER" >&2
    exit 2
fi
src=$(cd "$(dirname "$0")" && pwd)
out=$1
mkdir -p "$out/mtk"

gcc -shared -fPIC -O2 -Wall -o "$out/libwin32.so" "$src/win32.c"
gcc -shared -fPIC -O2 -Wall -o "$out/mtk/libGaltetiaFlashTool.so" "$src/mtkflash.c" -lpthread

# The plugin library's own imports: FlashWindow.FlashIt (user32) and MtkFlashHelper (the MTK tool).
# Mono reads the dllmap entries of an assembly from "<assembly file>.config" beside it; a target
# without a leading '/' is looked for in the assembly's folder first.
cat > "$out/DalleraProduct.dll.config" <<'XML'
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <dllmap dll="i:user32.dll" target="libwin32.so" os="!windows"/>
  <dllmap dll="i:mtk\GaltetiaFlashTool.dll" target="mtk/libGaltetiaFlashTool.so" os="!windows"/>
</configuration>
XML

# The program's own imports (Main, Common.Win32API) are mapped in App.config (ValraLio.exe.config).
echo "build.sh: built $out/libwin32.so, $out/mtk/libGaltetiaFlashTool.so and $out/DalleraProduct.dll.config"
