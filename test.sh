#!/bin/bash
# Builds the solution, starts what the tests need and runs the tests.
set -e
cd "$(dirname "$0")"
./start.sh
dotnet test GestionSueldos.sln --no-build
