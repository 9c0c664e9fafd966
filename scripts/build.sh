#!/usr/bin/env bash
# Installs what the site needs here (Debian's Mono, its FastCGI server and nginx; the .NET SDK is
# on the machine; the browser libraries come from npm during the build) and builds the site with
# its stand-ins into web/bin/.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mcs >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light libgdiplus
fi
dotnet build "$root/web/AdminSite.csproj" -nologo -v q
