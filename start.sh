#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:8080/ with Mono's FastCGI server behind nginx
# until stopped (Ctrl+C); both servers are stopped with it.
set -e
root="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$root/src"
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -p "$root/src" -c "$root/nginx.conf" &
web=$!
trap 'kill $fastcgi $web 2>/dev/null' EXIT
trap 'exit 0' INT TERM
wait
