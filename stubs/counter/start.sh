#!/usr/bin/env bash
# Starts the program with the counter stand-in attached as /dev/ttyUSB0, answering from the batch
# file given (stubs/counter/example.batch by default).
set -e
cd "$(dirname "$0")/../.."
gcc -shared -fPIC -o stubs/counter/ptyioctl.so stubs/counter/ptyioctl.c -ldl
dotnet build src/UpperMonitor.csproj -nologo -v q
python3 stubs/counter/counter.py "${1:-stubs/counter/example.batch}" --link /dev/ttyUSB0 &
counter=$!
trap 'kill $counter' EXIT
MONO_IOMAP=all LD_PRELOAD=$PWD/stubs/counter/ptyioctl.so mono src/bin/Debug/net48/UpperMonitor.exe
