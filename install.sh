#!/bin/bash
# Installs what the build, the tests and the start need; does nothing where all is there.
set -e
cd "$(dirname "$0")"
PAQUETES="mono-devel postgresql nginx-light mono-fastcgi-server4 python3-aiosmtpd fonts-dejavu-core fonts-liberation"
FALTAN=""
for p in $PAQUETES; do
    dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "ok installed" || FALTAN="$FALTAN $p"
done
if [ -n "$FALTAN" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $FALTAN
fi
dotnet restore GestionSueldos.sln -v q
