#!/bin/sh
# Builds the program and its tests, then runs the tests under mono with the xunit console
# runner from the test output folder (the program's files are found beside the running exe).
# Needs an X display: xvfb-run -a tests/run.sh
set -e
cd "$(dirname "$0")"
dotnet build HyBridRDTool.Tests.csproj
cd bin/Debug/net48
MONO_IOMAP=all LD_PRELOAD="$PWD/libserialpty.so $PWD/libx11caret.so" exec mono xunit.console.exe HyBridRDTool.Tests.dll -parallel none -noshadow "$@"
