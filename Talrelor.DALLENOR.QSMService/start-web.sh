#!/usr/bin/env bash
# Starts the QSM web service: fastcgi-mono-server4 serves this folder (QSMService.asmx,
# web.config, bin/), and nginx on 127.0.0.1 passes the requests to it.
# Usage: Talrelor.DALLENOR.QSMService/start-web.sh [http port (8080)] [fastcgi port (9000)]
set -eu
site=$(cd "$(dirname "$0")" && pwd)
http=${1:-8080}
fcgi=${2:-9000}
tmp=$(mktemp -d)
cp /etc/nginx/fastcgi.conf /etc/nginx/fastcgi_params "$tmp"/
sed -e "s#HTTP_PORT#$http#; s#FASTCGI_PORT#$fcgi#; s#SITE_ROOT#$site#" "$site/nginx.conf" > "$tmp/nginx.conf"
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:"$fcgi" &
fcgi_pid=$!
trap 'kill $fcgi_pid 2>/dev/null; rm -rf "$tmp"' EXIT INT TERM
echo "QSM web service: http://127.0.0.1:$http/QSMService.asmx"
nginx -p "$tmp" -c "$tmp/nginx.conf"
