#!/usr/bin/env bash
# Builds every part with the .NET SDK; "bash build.sh test" then runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PriraRo.sln -nologo -v q
if [ "${1:-}" = test ]; then
  cd tests/bin/Debug/net48
  # The box and AppMain are each a program with one UI thread: their tests run in separate processes.
  for filter in "-noclass Tests.AppMainTests" "-class Tests.AppMainTests"; do
    MONO_IOMAP=all Temp=/tmp xvfb-run -a -s "-screen 0 1600x900x24" mono --debug xunit.console.exe Tests.dll -noshadow $filter
  done
fi
