#!/usr/bin/env bash
# Installs what is missing (Mono, libgdiplus, Xvfb), builds the library, its tests and the example, and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! ls /usr/lib/libgdiplus.so* >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libgdiplus xvfb >/dev/null
fi
dotnet build tests/NORBEVIA.CDS.PlaneDraw.Tests.csproj -c Release -nologo -v q
xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/bin/Release/net48/NORBEVIA.CDS.PlaneDraw.Tests.dll "$@"
