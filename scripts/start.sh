#!/usr/bin/env bash
# Starts PeldeTix with what it needs started first (scripts/services.sh). It needs a display: on a
# machine without one, run it under xvfb-run.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh
dotnet build -v q -nologo src/PeldeTix/PeldeTix.csproj >/dev/null
exec mono src/PeldeTix/bin/Debug/net48/PeldeTix.exe
