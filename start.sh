#!/bin/bash
# Starts the payroll portal on this machine: PostgreSQL with its databases, the SQL Server stand-in,
# the mail server and the site (http://127.0.0.1:PORT/Login.aspx).
# usage: ./start.sh [PORT]        (PORT defaults to 8080)
set -e
cd "$(dirname "$0")"
PORT=${1:-8080}
./install.sh
dotnet build GestionSueldos.sln -v q -nologo

#region Base de datos
# Debian's PostgreSQL (local connections trusted), the databases from db/ where missing, and the SQL Server
# stand-in (stubs/SqlServer, built with the solution) on 127.0.0.1:1433, which hands every call to them.
HBA=$(ls /etc/postgresql/*/main/pg_hba.conf | tail -1)
sed -i '/^local/s/peer$/trust/' "$HBA"
service postgresql start
service postgresql reload
crear_base() {      # crear_base BASE ARCHIVO...: only if BASE is missing and the first file exists
    local base=$1; shift
    [ -f "$1" ] || return 0
    [ -n "$(psql -U postgres -tAc "select 1 from pg_database where datname = '$base'")" ] && return 0
    createdb -U postgres -E UTF8 -T template0 "$base"
    for f in "$@"; do
        [ -f "$f" ] || continue
        psql -U postgres -d "$base" -q -v ON_ERROR_STOP=1 -f "$f" > /dev/null || { dropdb -U postgres "$base"; return 1; }
    done
}
crear_base seguridad db/seguridad.sql
ANOS=$(psql -U postgres -d seguridad -tAc "select distinct Ano from EmpresaAno" 2>/dev/null || true)
for ANO in ${ANOS:-2026}; do crear_base rem$ANO db/remuneraciones.sql db/listados.sql; done
if ! ss -ltn | grep -q "127.0.0.1:1433 "; then
    nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll < /dev/null > /tmp/gestionsueldos-sqlserver.log 2>&1 &
    for i in $(seq 30); do ss -ltn | grep -q "127.0.0.1:1433 " && break; sleep 1; done
fi
#endregion

#region Sitio

#endregion
