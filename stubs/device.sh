#!/usr/bin/env bash
# Stand-in wiring, not part of the program: builds the device stand-in and the
# pseudo-terminal library, then runs the stand-in behind socat on a pseudo-terminal linked at
# PORT (default /dev/ttyUSB0), a name Mono's SerialPort.GetPortNames lists. The stand-in's
# options (see DeviceStandIn.cs) follow the port and may not contain spaces.
# Usage: stubs/device.sh [PORT] [stand-in options...]    (stubs/device.sh --build: build only)
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-/dev/ttyUSB0}
shift || true
mkdir -p "$here/bin"
[ "$here/bin/DeviceStandIn.exe" -nt "$here/DeviceStandIn.cs" ] || mcs -nologo -out:"$here/bin/DeviceStandIn.exe" "$here/DeviceStandIn.cs"
[ "$here/bin/ptyserial.so" -nt "$here/ptyserial.c" ] || gcc -shared -fPIC -o "$here/bin/ptyserial.so" "$here/ptyserial.c" -ldl
[ "$port" != "--build" ] || exit 0
# socat replaces what stands at the link's name: never a real device
[ ! -e "$port" ] || [ -L "$port" ] || { echo "$port exists and is not a link" >&2; exit 1; }
exec socat PTY,link="$port",raw,echo=0 EXEC:"mono $here/bin/DeviceStandIn.exe${*:+ $*}"
