#!/usr/bin/env bash
# Builds everything and runs all tests: ./check.sh
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/CapiControl.Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cd tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" CapiControl.Tests.dll -noshadow
