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
# fastcgi-mono-server4 serves Login/web behind nginx on 127.0.0.1:$PORT; aiosmtpd keeps the mails
# sent to 127.0.0.1:25 as a Maildir in $CORREO. Running again restarts the site and keeps the mail server.
# Each port compiles the pages in its own temporary folder (TMPDIR), so two sites on one tree keep apart.
SITIO=$(pwd)/Login/web
FCGIPORT=$((PORT + 1))
TEMP=/tmp/gestionsueldos-sitio-$PORT
CORREO=/tmp/gestionsueldos-correo
mkdir -p "$TEMP" "$SITIO/Remuneracion/Reportes"
chmod 777 "$TEMP" "$SITIO/Remuneracion/Reportes"
if [ -f "$TEMP/nginx.pid" ]; then kill "$(cat "$TEMP/nginx.pid")" 2>/dev/null || true; fi
if [ -f "$TEMP/fastcgi.pid" ]; then kill "$(cat "$TEMP/fastcgi.pid")" 2>/dev/null || true; fi
for i in $(seq 30); do ss -ltn | grep -q "127.0.0.1:\($PORT\|$FCGIPORT\) " || break; sleep 1; done
TMPDIR="$TEMP" nohup fastcgi-mono-server4 /applications=/:"$SITIO"/ /socket=tcp:127.0.0.1:$FCGIPORT < /dev/null > "$TEMP/fastcgi.log" 2>&1 &
echo $! > "$TEMP/fastcgi.pid"
sed -e "s|@PORT@|$PORT|g" -e "s|@FCGIPORT@|$FCGIPORT|g" -e "s|@SITE@|$SITIO|g" -e "s|@TEMP@|$TEMP|g" \
    Login/nginx.conf > "$TEMP/nginx.conf"
nginx -c "$TEMP/nginx.conf" -p "$TEMP"
if ! ss -ltn | grep -q "127.0.0.1:25 "; then
    mkdir -p "$CORREO/tmp" "$CORREO/new" "$CORREO/cur"
    nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$CORREO" < /dev/null > "$TEMP/correo.log" 2>&1 &
fi
for i in $(seq 120); do
    [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:$PORT/Login.aspx)" = 200 ] && break
    sleep 1
done
echo "Sitio: http://127.0.0.1:$PORT/Login.aspx"
#endregion
