#!/usr/bin/env bash
# Builds and starts the program under Mono with the settings it reads.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/SqlServer/start.sh
bash stubs/Pisac/start.sh
dotnet build src/quariZa.csproj -o out
kljuc="$HOME/.mono/registry/CurrentUser/software/vb and vba program settings/zalrelix/settings"
mkdir -p "$kljuc"
cat > "$kljuc/values.xml" <<'XML'
<values>
<value name="ImeSQLServera" type="string">127.0.0.1</value>
<value name="ImeSQLBaze" type="string">baza</value>
</values>
XML
printf '127.0.0.2\nbaza\n' > out/quariZa.cfg
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:99
  sleep 1
fi
exec mono out/quariZa.exe
