#!/usr/bin/env bash
# Builds the site, makes its database from the schema when it is missing, and serves it on
# http://127.0.0.1:8080/Action/Default.aspx (nginx in front of Mono's FastCGI server) until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src
[ -f src/App_Data/auction.db ] || sqlite3 src/App_Data/auction.db < src/App_Data/schema.sql
mkdir -p src/Action/ActionXml run/tmp
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -e stderr -p "$PWD/run" -c "$PWD/nginx.conf"
