#!/usr/bin/env bash
# Starts PostgreSQL (Debian's), creates the database zalrazo anew from src/zalraZo.sql, and starts
# the SQL Server stand-in on 127.0.0.1:${STANDIN_PORT:-1433} in the background; ready on return.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
pg_ctlcluster "$(ls /usr/lib/postgresql | sort -n | tail -1)" main start >/dev/null 2>&1 || true
until pg_isready -q; do sleep 0.5; done
su postgres -c "psql -qtc \"SELECT 1 FROM pg_roles WHERE rolname = 'root'\"" | grep -q 1 \
    || su postgres -c "createuser --superuser root"
dropdb --if-exists --force zalrazo
createdb zalrazo
psql -q -v ON_ERROR_STOP=1 -d zalrazo -f "$here/../src/zalraZo.sql"
dotnet build -v q --nologo "$here/SqlServerStandIn.csproj" >/dev/null
pkill -f SqlServerStandIn.dll || true
nohup dotnet "$here/bin/Debug/net10.0/SqlServerStandIn.dll" >/tmp/standin.log 2>&1 &
until (exec 3<>/dev/tcp/127.0.0.1/"${STANDIN_PORT:-1433}") 2>/dev/null; do sleep 0.5; done
