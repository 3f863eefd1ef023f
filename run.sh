#!/usr/bin/env bash
# Starts the SMTP stand-in, fastcgi-mono-server4 for src/ and nginx on 127.0.0.1:${PORT:-8080};
# stays in the foreground and stops what it started when it ends.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
LOGS=${LOGS:-/tmp/firstapi-$PORT}
mkdir -p "$LOGS"
[ -f src/App_Data/Repository.db ] || sqlite3 src/App_Data/Repository.db < src/App_Data/Repository.sql
trap 'kill $(jobs -p) 2>/dev/null; exit' INT TERM EXIT
PYTHONUNBUFFERED=1 python3 -m smtpd -n -c DebuggingServer 127.0.0.1:2525 > "$LOGS/mail.log" 2>&1 &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$((PORT + 1)) > "$LOGS/mono.log" 2>&1 &
cat > "$LOGS/nginx.conf" <<CONF
daemon off;
pid $LOGS/nginx.pid;
error_log $LOGS/nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
nginx -c "$LOGS/nginx.conf" &
wait
