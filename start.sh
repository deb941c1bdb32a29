#!/bin/bash
# Starts the site on http://127.0.0.1:$PORT (default 8080): builds it when needed, creates the SQLite
# database from src/schema.sql when missing, runs fastcgi-mono-server4 (on $PORT+1) behind nginx.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
SITE=$PWD/src
[ -f src/bin/cfe.dll ] || dotnet build src
mkdir -p src/App_Data
[ -f src/App_Data/cfe.db ] || sqlite3 src/App_Data/cfe.db < src/schema.sql
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
	include /etc/nginx/mime.types;
	access_log off;
	server {
		listen 127.0.0.1:$PORT;
		root $SITE;
		location ~ \.aspx\$ {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:$((PORT + 1));
		}
		location ~ \.(js|png)\$ { try_files \$uri @runtime; }
		location @runtime { root $PWD/stubs/web; }
		location / { return 404; }
	}
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1)) &
trap "kill $!" EXIT
nginx -c "$RUN/nginx.conf"
