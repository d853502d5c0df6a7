#!/usr/bin/env bash
# Builds the program, the device stand-ins and the tests, then runs the tests under mono in a
# virtual X display. Prints xunit's summary; exits non-zero when a test fails.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/workStation2.Tests -nologo -v q || exit 1
out=tests/workStation2.Tests/bin/Debug/net48
cd "$out" || exit 1
MONO_IOMAP=all timeout 1800 xvfb-run -a -s "-screen 0 1280x800x24" mono xunit.console.exe workStation2.Tests.dll -noshadow -nologo "$@"
