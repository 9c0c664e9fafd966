#!/usr/bin/env bash
# Installs and builds (scripts/build.sh), then runs the tests against the served site.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/scripts/build.sh"
dotnet test "$root/tests/Tests.csproj" -nologo -v q
