#!/bin/bash
# Builds the site, then serves it at http://127.0.0.1:8080/Default.aspx until stopped.
cd "$(dirname "$0")" || exit 1
dotnet build src -v q || exit 1
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -c "$PWD/nginx.conf"
