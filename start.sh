#!/bin/bash
# Serves src/ at http://127.0.0.1:$PORT/TitleTestPage.aspx: nginx passes to Mono's fastcgi-mono-server4.
PORT=${PORT:-8080} FCGI_PORT=${FCGI_PORT:-9000}
src=$(cd "$(dirname "$0")/src" && pwd) conf=$(mktemp -d)
cat > "$conf/nginx.conf" <<CONF
daemon off;
pid $conf/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$PORT;
    root $src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$src" /socket=tcp:127.0.0.1:$FCGI_PORT & fcgi=$!
nginx -c "$conf/nginx.conf" & web=$!
trap 'kill $fcgi $web 2>/dev/null; rm -r "$conf"' EXIT
trap exit INT TERM
wait $web
