#!/usr/bin/env bash
# Builds the program, the device stand-ins (stubs/) and the tests, then runs the tests under mono
# in a virtual X display, with the pty shim preloaded so Mono's SerialPort opens the simulated
# drive's pseudo-terminal. Prints xunit's summary; exits non-zero when a test fails.
# Extra arguments go to xunit.console (e.g. -class workStation2.Tests.StartTests).
set -uo pipefail
cd "$(dirname "$0")/.."
root=$(pwd)
out=$root/tests/workStation2.Tests/bin/Debug/net48
# One run at a time: the tests share the output folder's data files and device names.
exec 9>/tmp/workStation2-tests.lock
flock 9
exec 8>/tmp/build.lock
flock 8
make -s -C stubs/ptyshim || exit 1
dotnet build stubs/DriveSim -nologo -v q || exit 1
dotnet build tests/workStation2.Tests -nologo -v q || exit 1
dotnet build stubs/BTL -nologo -v q -p:OutputPath="$out/BTL/" || exit 1
dotnet build examples/FormWifiExample -nologo -v q || exit 1
flock -u 8
cd "$out" || exit 1
LD_PRELOAD=$root/stubs/ptyshim/ptyshim.so MONO_IOMAP=all timeout 1800 \
    xvfb-run -a -s "-screen 0 1280x800x24" mono xunit.console.exe workStation2.Tests.dll -noshadow -nologo "$@"
