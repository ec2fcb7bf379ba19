#!/usr/bin/env bash
# Builds the site and starts it with every stand-in: the site on http://127.0.0.1:8080, the
# stand-ins' site on http://127.0.0.1:8081. Runs until stopped (Ctrl-C or SIGTERM), then stops
# all it started. Run files go to run/.
set -e
cd "$(dirname "$0")"
top=$PWD
dotnet build src/SysaLin.csproj -nologo -v q
# The site runs in run/: the code's C:\ paths (C:/… under Mono) are relative paths, so its logs
# go to run/C:/…; srv.aspx writes its log to the last folder.
mkdir -p run/logs run/tmp "run/C:/inetpub/wwwroot/player.musicservice.example/logs"
sqlite3 run/membership.sqlite < src/App_Data/membership.sql
export MONO_IOMAP=all
pids=()
stop() { kill "${pids[@]}" 2>/dev/null; wait; }
trap stop EXIT
trap exit INT TERM
# The Windows domain login of MJLandingPage's Trusted_Connection: a Kerberos realm of our own
# (conf/krb5.conf, conf/kdc.conf) with its database and the site's ticket in run/krb5/.
export KRB5_CONFIG=$top/conf/krb5.conf KRB5_KDC_PROFILE=$top/conf/kdc.conf KRB5CCNAME=FILE:$top/run/krb5/ticket
rm -rf run/krb5 && mkdir run/krb5
kdb5_util create -s -P sysalin-master > run/logs/krb5.log
kadmin.local >> run/logs/krb5.log 2>&1 <<'END'
addprinc -randkey sysalin
addprinc -randkey MSSQLSvc/localhost:sqlexpress
ktadd -k run/krb5/site.keytab sysalin
END
krb5kdc -n &
pids+=($!)
until kinit -k -t run/krb5/site.keytab sysalin 2>/dev/null; do sleep 0.2; done
mcs -nologo -out:run/servers.exe -r:System.Data -r:Mono.Data.Sqlite stubs/servers/*.cs
mono run/servers.exe run/mail src/App_Data/schema.sql stubs/servers/data.sql &
pids+=($!)
(cd run && exec fastcgi-mono-server4 --applications=/:../src --socket=tcp:127.0.0.1:9000 --logfile="$top/run/logs/site.log") &
pids+=($!)
(cd stubs/site && exec fastcgi-mono-server4 --applications=/:. --socket=tcp:127.0.0.1:9001 --logfile="$top/run/logs/stubs.log") &
pids+=($!)
nginx -p "$top/run/" -c "$top/conf/nginx.conf" &
pids+=($!)
echo "site: http://127.0.0.1:8080/default.aspx  stand-ins: http://127.0.0.1:8081/"
wait
