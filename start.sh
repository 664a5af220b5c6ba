#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:${PORT:-8080}/: fastcgi-mono-server4 (on PORT+1) behind nginx.
# Usage: ./start.sh [web root, src/ when none is given]. Creates App_Data/mis.db from schema.sql when missing.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "${1:-$here/src}" && pwd)
port=${PORT:-8080}
mkdir -p "$root/App_Data"
[ -f "$root/App_Data/mis.db" ] || sqlite3 "$root/App_Data/mis.db" < "$here/schema.sql"
run=$(mktemp -d)
chmod 755 "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    charset utf-8;
    server {
        listen 127.0.0.1:$port;
        root $root;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 1));
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$root"/ /socket=tcp:127.0.0.1:$((port + 1)) &
mono_pid=$!
nginx -p "$run" -e stderr -c "$run/nginx.conf" &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null; wait; rm -rf "$run"' EXIT
trap exit INT TERM
echo "Site: http://127.0.0.1:$port/Default.aspx?ID=1"
wait -n
