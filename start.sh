#!/usr/bin/env bash
# Starts RMSSSWeb: PostgreSQL (database and tables created when missing, data kept), build,
# then mono-fastcgi-server4 behind nginx on http://127.0.0.1:${PORT:-8080}/ in the foreground.
# Usage: ./start.sh [web root] [database]   (defaults: src, rmsss)
set -euo pipefail
cd "$(dirname "$0")"
WEBROOT=$(cd "${1:-src}" && pwd)
DB=${2:-rmsss}
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=${RUN_DIR:-/tmp/rmsss-$PORT}

pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtA $*"; }
[ "$(psql_admin "-c \"SELECT 1 FROM pg_roles WHERE rolname='rmsss'\"")" = 1 ] ||
    psql_admin "-c \"CREATE ROLE rmsss LOGIN PASSWORD 'rmsss'\""
[ "$(psql_admin "-c \"SELECT 1 FROM pg_database WHERE datname='$DB'\"")" = 1 ] ||
    psql_admin "-c \"CREATE DATABASE $DB OWNER rmsss\""
for f in db/schema.sql stubs/stubs.sql; do
    PGPASSWORD=rmsss psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U rmsss -d "$DB" -f "$f" >/dev/null
done

[ -n "${SKIP_BUILD:-}" ] || dotnet build src/RMSSSWeb.csproj -nologo -v q

mkdir -p "$RUN"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { }
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $WEBROOT;
        location = / { return 302 /WebLogin.aspx; }
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
fastcgi-mono-server4 --applications=/:"$WEBROOT" --socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
FCGI_PID=$!
trap 'kill $FCGI_PID 2>/dev/null' EXIT
echo "RMSSSWeb: http://127.0.0.1:$PORT/WebLogin.aspx"
nginx -c "$RUN/nginx.conf"
