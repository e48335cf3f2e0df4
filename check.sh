#!/usr/bin/env bash
# Builds everything and runs all tests: ./check.sh
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/CapiControl.Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# The tests run in a new empty home folder, so that they neither read nor write the user's settings.
home=$(mktemp -d)
trap 'rm -rf "$home"' EXIT
cd tests/bin/Debug/net48
env -u CAPI_STANDIN_CONTROLLERS -u XDG_CONFIG_HOME HOME="$home" MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" CapiControl.Tests.dll -noshadow
