#!/usr/bin/env bash
# Starts a private PostgreSQL 15 cluster (127.0.0.1:5433) and the SQL Server stand-in, which speaks
# TDS on 127.0.0.1:1433 (the store) and 127.0.0.2:1433 (the head office).
set -euo pipefail
cd "$(dirname "$0")"
pgdir=/var/tmp/quariza-pg
pgbin=/usr/lib/postgresql/15/bin
if [ ! -f $pgdir/PG_VERSION ]; then
  mkdir -p $pgdir && chown postgres $pgdir
  su postgres -c "$pgbin/initdb -D $pgdir -U postgres --auth=trust -E UTF8 --locale=C.UTF-8" >/dev/null
fi
if ! su postgres -c "$pgbin/pg_ctl -D $pgdir status" >/dev/null; then
  su postgres -c "$pgbin/pg_ctl -D $pgdir -o '-h 127.0.0.1 -p 5433 -k /tmp' -l $pgdir/log -w start" >/dev/null
fi
psql -h 127.0.0.1 -p 5433 -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'tds'" | grep -q 1 \
  || psql -h 127.0.0.1 -p 5433 -U postgres -qc "CREATE DATABASE tds"
dotnet build -o out >/dev/null
if [ -f out/pid ]; then kill "$(cat out/pid)" 2>/dev/null && while kill -0 "$(cat out/pid)" 2>/dev/null; do sleep 0.2; done; fi
nohup dotnet out/SqlServer.dll "Host=127.0.0.1;Port=5433;Username=postgres;Database=tds" ../../sql/schema.sql > out/log 2>&1 &
echo $! > out/pid
for i in $(seq 1 60); do
  grep -q listening out/log && exit 0
  sleep 0.5
done
cat out/log
exit 1
