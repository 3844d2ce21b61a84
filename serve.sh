#!/bin/bash
#Serves the built site in folder $1 (src by default) at http://127.0.0.1:8080/ until stopped
cd "$(dirname "$0")"
site=$(realpath "${1:-src}")
prefix=$(mktemp -d)
trap 'exit' INT TERM
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$prefix"' EXIT
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
nginx -p "$prefix" -c "$PWD/nginx.conf" &
echo "Serving $site at http://127.0.0.1:8080/ (Ctrl+C stops)"
wait
