#!/usr/bin/env bash
# Builds the site, starts it with every stand-in (./start.sh), runs the tests, stops what it started.
set -e
cd "$(dirname "$0")"
mkdir -p run
./start.sh > run/start.log 2>&1 &
pid=$!
trap 'kill $pid 2>/dev/null; wait $pid || true' EXIT
for i in $(seq 120); do
    curl -s -o /dev/null http://127.0.0.1:8080/default.aspx && curl -s -o /dev/null http://127.0.0.1:8081/ && break
    kill -0 $pid 2>/dev/null || { cat run/start.log; exit 1; }
    sleep 1
done
dotnet test tests
