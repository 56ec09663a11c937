#!/usr/bin/env bash
# Builds the program from a clean checkout (the README's test command).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/VerificarKardex.csproj -c Release
