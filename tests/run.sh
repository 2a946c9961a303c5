#!/usr/bin/env bash
# Builds the site and the tests, serves a copy of the web root on 127.0.0.1:8081 against the
# database rmsss_test (made anew each run), runs the xunit tests and prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build src/RMSSSWeb.csproj -nologo -v q || exit 1
dotnet build tests/Tests.csproj -nologo -v q || exit 1
pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
su postgres -c "dropdb --if-exists rmsss_test" || exit 1
WEB=$(mktemp -d)
cp -r src/. "$WEB"
sed -i 's/Database=rmsss;/Database=rmsss_test;/' "$WEB/Web.config"
PORT=8081 FCGI_PORT=9001 RUN_DIR="$WEB.run" SKIP_BUILD=1 setsid ./start.sh "$WEB" rmsss_test > "$WEB.log" 2>&1 &
SITE=$!
trap 'kill -- -$SITE 2>/dev/null' EXIT
for i in $(seq 1 120); do
    curl -s -o /dev/null --max-time 120 http://127.0.0.1:8081/WebLogin.aspx && break
    sleep 1
done
RUNNER="$(dotnet nuget locals global-packages --list | cut -d' ' -f2)xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mono --debug "$RUNNER" tests/bin/Debug/net48/Tests.dll -parallel none -appdomains required -xml "$WEB/result.xml"
rc=$?
[ -f "$WEB/result.xml" ] || { cat "$WEB.log"; echo "0 passed, 1 failed"; exit 1; }
python3 - "$WEB/result.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly').attrib
print("%s passed, %s failed" % (a['passed'], int(a['failed']) + int(a['errors'])))
PY
exit $rc
