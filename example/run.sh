#!/usr/bin/env bash
# Starts the database and the SQL Server stand-in (stubs/), puts in a festival, then builds the
# example and runs it under Mono.
set -euo pipefail
cd "$(dirname "$0")"
bash ../stubs/start.sh
psql -q -d zalrazo -v naziv="Ljetni festival" <<< 'INSERT INTO "Manifestacija" ("WebStranicaID", "Naziv") VALUES (1, :'"'naziv'"')'
dotnet build -v q --nologo >/dev/null
mono bin/Debug/net48/Example.exe
