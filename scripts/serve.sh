#!/usr/bin/env bash
# Serves the site (web/, built) at http://127.0.0.1:PORT/ with nginx in front of Mono's
# fastcgi-mono-server4, on a fresh working copy of the stand-ins' files:
#   scripts/serve.sh [PORT] [WORKDIR]
# WORKDIR (default: a new temporary folder) gets applicationHost.config and accounts.txt from
# stubs/; the sample's site folders under /srv/iisadmin/www are made if missing.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${1:-8080}
work=${2:-$(mktemp -d /tmp/iisadmin.XXXXXX)}
fcgi=${FCGI_PORT:-$((port + 1000))}
mkdir -p "$work"
# nginx's workers (www-data) keep large request bodies and responses in folders under it.
chmod a+x "$work"
cp "$root/stubs/applicationHost.config" "$work/applicationHost.config"
cp "$root/stubs/accounts.txt" "$work/accounts.txt"
grep -o 'physicalPath="[^"]*"' "$work/applicationHost.config" | cut -d'"' -f2 | grep '^/' | xargs -r mkdir -p
mkdir -p "$work/tmp"
# Mono keeps the pages it compiles under TMPDIR: one folder for each server.
export IISADMIN_APPHOST="$work/applicationHost.config" IISADMIN_ACCOUNTS="$work/accounts.txt" MONO_IOMAP=all TMPDIR="$work/tmp"
cat > "$work/nginx.conf" <<CONF
daemon off;
pid $work/nginx.pid;
error_log $work/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $work/nginx-body;
    fastcgi_temp_path $work/nginx-fastcgi;
    proxy_temp_path $work/nginx-proxy;
    uwsgi_temp_path $work/nginx-uwsgi;
    scgi_temp_path $work/nginx-scgi;
    server {
        listen 127.0.0.1:$port;
        root $root/web;
        index Default.aspx;
        location / {
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$fcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$root/web" /socket=tcp:127.0.0.1:$fcgi /printlog=False > "$work/mono.log" 2>&1 &
mono_pid=$!
nginx -c "$work/nginx.conf" &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null' EXIT INT TERM
echo "Serving http://127.0.0.1:$port/ (working copy: $work)"
wait -n $mono_pid $nginx_pid
