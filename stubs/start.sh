#!/usr/bin/env bash
# Stand-in wiring, not part of the program: builds the program, starts the device stand-in
# (device.sh) on PORT and runs the program beside it, with the pseudo-terminal library
# preloaded and MONO_IOMAP=all for the program's backslash paths.
# Usage: stubs/start.sh [PORT] [stand-in options...]
set -e
here=$(cd "$(dirname "$0")" && pwd)
export DEBIAN_FRONTEND=noninteractive
dpkg -s mono-devel mono-xbuild socat gcc libc6-dev > /dev/null 2>&1 || \
    { apt-get update -qq && apt-get install -y -qq --no-install-recommends mono-devel mono-xbuild socat gcc libc6-dev > /dev/null; }
xbuild /nologo /v:quiet "$here/../src/WindowsFormsApplication1.csproj"
bash "$here/device.sh" "$@" &
device=$!
trap 'kill $device 2>/dev/null' EXIT
sleep 2
cd "$here/../src/bin/Debug"
LD_PRELOAD="$here/bin/ptyserial.so" MONO_IOMAP=all mono WindowsFormsApplication1.exe
