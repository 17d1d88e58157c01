#!/usr/bin/env bash
# Starts UID02601A: builds, creates src/App_Data/ixlelin.db from schema.sql when it is missing, then runs
# fastcgi-mono-server4 and nginx on 127.0.0.1 in the foreground (Ctrl-C stops both). PORT sets nginx's port (8080).
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
dotnet build src
[ -f src/App_Data/ixlelin.db ] || sqlite3 src/App_Data/ixlelin.db < src/App_Data/schema.sql
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $RUN;
  fastcgi_temp_path $RUN;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FCGI_PORT &
trap 'kill $! 2>/dev/null' EXIT
echo "UID02601A: http://127.0.0.1:$PORT/UID02601A.aspx?ZZLiveBlock=LIVE-ADMIN"
nginx -c "$RUN/nginx.conf"
