#!/usr/bin/env bash
# Builds every part with the .NET SDK; "bash build.sh test" then runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PriraRo.sln -nologo -v q
if [ "${1:-}" = test ]; then
  MONO_IOMAP=all xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -noshadow
fi
