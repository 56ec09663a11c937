#!/usr/bin/env bash
# The README's test command: starts the SQL Server replacement, builds the program and its tests,
# runs them under xvfb-run and ends with the line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/SqlServer/iniciar.sh
dotnet build tests/VerificarKardex.Tests/VerificarKardex.Tests.csproj -c Release -v q -nologo
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
salida=$(mktemp)
estado=0
LANG=es_MX.UTF-8 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/VerificarKardex.Tests/bin/Release/net48/VerificarKardex.Tests.dll -noshadow -noappdomain 2>&1 | tee "$salida" || estado=$?
resumen=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$salida" | tail -n 1)
read -r total errores fallidas omitidas <<< "$(echo "$resumen" | tr -dc '0-9 ' | tr -s ' ')"
echo "$((total - errores - fallidas - omitidas)) passed, $((errores + fallidas)) failed"
exit "$estado"
