#!/usr/bin/env bash
# Builds the site and starts it with every stand-in: the site on http://127.0.0.1:8080, the
# stand-ins' site on http://127.0.0.1:8081. Runs until stopped (Ctrl-C or SIGTERM), then stops
# all it started. Run files go to run/.
set -e
cd "$(dirname "$0")"
top=$PWD
dotnet build src/SysaLin.csproj -nologo -v q
mkdir -p run/logs run/tmp /inetpub/wwwroot/player.musicservice.example/logs
export MONO_IOMAP=all
pids=()
stop() { kill "${pids[@]}" 2>/dev/null; wait; }
trap stop EXIT
trap exit INT TERM
(cd src && exec fastcgi-mono-server4 --applications=/:. --socket=tcp:127.0.0.1:9000 --logfile="$top/run/logs/site.log") &
pids+=($!)
(cd stubs/site && exec fastcgi-mono-server4 --applications=/:. --socket=tcp:127.0.0.1:9001 --logfile="$top/run/logs/stubs.log") &
pids+=($!)
nginx -p "$top/run/" -c "$top/conf/nginx.conf" &
pids+=($!)
echo "site: http://127.0.0.1:8080/default.aspx  stand-ins: http://127.0.0.1:8081/"
wait
