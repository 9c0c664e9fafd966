#!/usr/bin/env bash
# Installs what the site needs here (Debian's Mono, its FastCGI server and nginx; the .NET SDK is
# on the machine; the browser libraries come from npm during the build) and builds the site with
# its stand-ins into web/bin/.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
packages="mono-complete mono-fastcgi-server4 nginx-light libgdiplus"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $packages
fi
dotnet build "$root/web/AdminSite.csproj" -nologo -v q
