#!/usr/bin/env bash
# Starts what PeldeTix needs: PostgreSQL, the PeldeTix database from db/ (made when missing, or
# made anew with --fresh), and the SQL Server stand-in (stubs/SqlServer), waiting until it listens.
set -euo pipefail
cd "$(dirname "$0")/.."
PORT=14330
pg_ctlcluster 15 main start >/dev/null 2>&1 || true
until pg_isready -q -h localhost; do sleep 0.5; done
su_psql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qAt "$@"; }
[ -n "$(su_psql -c "select 1 from pg_roles where rolname = 'peldetix'")" ] ||
  su_psql -c "create role peldetix login password 'peldetix'"
[ "${1:-}" != --fresh ] || su_psql -c 'drop database if exists "PeldeTix" with (force)'
if [ -z "$(su_psql -c "select 1 from pg_database where datname = 'PeldeTix'")" ]; then
  su_psql -c 'create database "PeldeTix" owner peldetix'
  PGPASSWORD=peldetix psql -h localhost -U peldetix -d PeldeTix -v ON_ERROR_STOP=1 -q -f db/schema.sql -f db/seed.sql
fi
listening() { (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; }
if ! listening; then
  dotnet build -v q -nologo stubs/SqlServer/SqlServer.csproj >/dev/null
  nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port $PORT < /dev/null > /tmp/peldetix-sqlserver.log 2>&1 &
  for _ in $(seq 60); do listening && break; sleep 0.5; done
  listening || { cat /tmp/peldetix-sqlserver.log; exit 1; }
fi
