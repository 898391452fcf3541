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

#endregion

#region Sitio

#endregion
