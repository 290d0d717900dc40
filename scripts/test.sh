#!/usr/bin/env bash
# Builds everything and runs all tests under Xvfb, against a freshly made database behind the SQL
# Server stand-in (scripts/services.sh --fresh).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh --fresh
dotnet build -nologo -v q PeldeTix.sln
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/PeldeTix.Tests/bin/Debug/net48/PeldeTix.Tests.dll
