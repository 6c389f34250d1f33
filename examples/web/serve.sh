#!/usr/bin/env bash
# Serves the e-document web application (examples/web, or a copy of it with bin/ and App_Data/) on 127.0.0.1:PORT
# through Mono's ASP.NET FastCGI server (Debian's mono-fastcgi-server4) behind nginx, until it is stopped.
# MONO_IOMAP=all lets Mono open the provider's default key folder, a path written with backslashes; LD_LIBRARY_PATH
# finds the CryptoAPI stand-in (provider "VipNet", built by build-and-test.sh).
# Usage: serve.sh [application folder] [port]
set -e
root=$(cd "${1:-$(dirname "$0")}" && pwd)
port=${2:-8080}
conf=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$conf"' EXIT
trap 'exit 0' TERM INT
cat > "$conf/nginx.conf" <<EOF
daemon off;
user root;
pid $conf/nginx.pid;
error_log $conf/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $conf/body;
  fastcgi_temp_path $conf/fastcgi;
  server {
    listen 127.0.0.1:$port;
    root $root;
    location / {
      include /etc/nginx/fastcgi.conf;
      fastcgi_param PATH_INFO "";
      fastcgi_pass unix:$conf/fastcgi.socket;
    }
  }
}
EOF
MONO_IOMAP=all LD_LIBRARY_PATH="$(cd "$(dirname "$0")/../.." && pwd)/stubs/CryptoApi" fastcgi-mono-server4 /socket=unix:$conf/fastcgi.socket /applications=/:$root/ &
nginx -p "$conf" -e "$conf/error.log" -c "$conf/nginx.conf" &
wait
