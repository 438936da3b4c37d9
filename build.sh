#!/usr/bin/env bash
# Builds every part with the .NET SDK; "bash build.sh test" then runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PriraRo.sln -nologo -v q
if [ "${1:-}" = test ]; then
  packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
  MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow
fi
