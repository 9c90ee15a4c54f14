#!/usr/bin/env bash
# Builds the program and runs its tests under Xvfb, with the pty library of the counter stand-in.
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/counter/ptyioctl.so stubs/counter/ptyioctl.c -ldl
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/counter/ptyioctl.so" xvfb-run -a -s "-screen 0 1024x768x24" dotnet test tests/UpperMonitor.Tests
