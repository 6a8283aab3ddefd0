#!/bin/sh
# Starts the program against the stand-ins of stubs/: builds it, starts the simulated inverter
# on the Port of Setting.ini (INVERTERS=2 for two) and the portal on the port of its PortalUrl
# (posts recorded in portal.log), then HyBridRDTool.exe under mono.
# Needs an X display; the default Port, /dev/ttyUSB0, needs root to be linked.
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/HyBridRDTool.csproj" -nologo -v q || exit 1
cd "$root/bin/Debug/net48" || exit 1
port=$(sed -n 's/^Port=//p' Setting.ini | tr -d '\r')
python3 inverter_sim.py "$port" "${INVERTERS:-1}" </dev/null &
sim=$!
url=$(sed -n 's/^PortalUrl=//p' Setting.ini | tr -d '\r')
portport=$(echo "$url" | sed -n 's#^http://127.0.0.1:\([0-9]*\)/.*#\1#p')
python3 portal.py "${portport:-8480}" portal.log &
portal=$!
sleep 1
MONO_IOMAP=all LD_PRELOAD="$PWD/libserialpty.so" mono HyBridRDTool.exe
kill $sim $portal
