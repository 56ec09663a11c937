#!/usr/bin/env bash
# Starts the stand-in for SQL Server (see README): PostgreSQL as the postgres user on
# 127.0.0.1:5433, the database kardex, then the TDS server on 127.0.0.1:1433 in the background,
# which loads db/esquema.sql into an empty database. Run again while all is up, it does nothing.
set -euo pipefail
raiz=$(cd "$(dirname "$0")/../.." && pwd)
pgbin=/usr/lib/postgresql/15/bin
datos=/var/tmp/verificarkardex-pg
if ! "$pgbin/pg_isready" -q -h 127.0.0.1 -p 5433; then
  if [ ! -f "$datos/PG_VERSION" ]; then
    mkdir -p "$datos" && chown postgres "$datos"
    su postgres -c "$pgbin/initdb -A trust -U postgres -D $datos" >/dev/null
  fi
  su postgres -c "$pgbin/pg_ctl -D $datos -o '-p 5433 -k /tmp -c listen_addresses=127.0.0.1' -l $datos/log -w start" >/dev/null
fi
psql -h 127.0.0.1 -p 5433 -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'kardex'" | grep -q 1 \
  || psql -h 127.0.0.1 -p 5433 -U postgres -qc "CREATE DATABASE kardex"
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  dotnet build -c Release -v q -o /var/tmp/verificarkardex-tds "$raiz/stubs/SqlServer/SqlServer.csproj" >/dev/null
  nohup dotnet /var/tmp/verificarkardex-tds/SqlServer.dll "$raiz/db/esquema.sql" > /var/tmp/verificarkardex-tds.log 2>&1 &
  for _ in $(seq 60); do
    (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && exit 0
    sleep 1
  done
  cat /var/tmp/verificarkardex-tds.log >&2
  exit 1
fi
