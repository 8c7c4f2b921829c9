#!/usr/bin/env bash
# Stand-ins for the servers that the service reaches at service-management.example, set up and
# started on this machine for one working folder of the service (default: run/):
# - a hosts line that points service-management.example at 127.0.0.1;
# - a CA and a server certificate made on the spot with openssl, the CA trusted by Mono;
# - nginx on 127.0.0.1:443, serving the update files ($state/www/Mobile/Updates) at /Mobile/Updates/
#   and passing /Mobile/ApplicationServices/ on to the Apps service stand-in (stubs/AppsService) on a
#   loopback port, which answers from $state/apps.xml (a copy of the sample stubs/apps.xml);
# - the update files: the Installer stand-in as x64/DotNet472.exe and x64/Red5.exe, and stubs/updates/
#   (a placeholder x64/System.IO.Compression.ZipFile.dll, and the files of the sample's applications);
# - in the working folder, where the service's myDocs (\Fabrikam\ESeries) points under Mono: the template
#   Apps.accdb made from stubs/Apps.sql, a Sync.dat that syncs the sample user bob into Users/bob/, and
#   the SyncLogs folder whose week-old logs each tick clears;
# - links /Fabrikam/X.exe to the files that the service downloads as C:\Fabrikam\X.exe in its working
#   folder, where Mono's Process.Start looks for them.
set -e
here=$(cd "$(dirname "$0")" && pwd)
work=$(mkdir -p "${1:-$here/../run}" && cd "${1:-$here/../run}" && pwd)
host=service-management.example
state=/var/lib/$host
updates=$state/www/Mobile/Updates
apps_port=8731

grep -q " $host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts

mkdir -p "$updates/x64"
if [ ! -f "$state/server.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=UpdateService stand-in CA" \
    -keyout "$state/ca.key" -out "$state/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=$host" -keyout "$state/server.key" -out "$state/server.csr" 2>/dev/null
  openssl x509 -req -in "$state/server.csr" -CA "$state/ca.crt" -CAkey "$state/ca.key" -CAcreateserial -days 3650 \
    -extfile <(echo "subjectAltName=DNS:$host") -out "$state/server.crt" 2>/dev/null
fi
cert-sync --quiet --user "$state/ca.crt"

dotnet build "$here/Installer" -o "$state/installer" -v q -nologo
cp "$state/installer/Installer.exe" "$updates/x64/DotNet472.exe"
cp "$state/installer/Installer.exe" "$updates/x64/Red5.exe"
cp -r "$here/updates/." "$updates/"

mkdir -p "$work/SyncLogs"
mydocs="$work/\\Fabrikam\\ESeries"
rm -f "$mydocs\\Apps.accdb"
sqlite3 "$mydocs\\Apps.accdb" < "$here/Apps.sql"
echo "bob|$work/Users/bob/AppData\\Local\\Fabrikam\\Panda Cub" > "$mydocs\\Sync.dat"

dotnet build "$here/AppsService" -o "$state/apps" -v q -nologo
cp "$here/apps.xml" "$state/apps.xml"
[ -f "$state/apps.pid" ] && kill "$(cat "$state/apps.pid")" 2>/dev/null && sleep 1
nohup mono "$state/apps/AppsService.exe" "$state/apps.xml" "http://127.0.0.1:$apps_port/Mobile/ApplicationServices/Apps.svc" > "$state/apps.log" 2>&1 &
echo $! > "$state/apps.pid"
for try in $(seq 50); do
  grep -q "Apps service stand-in at" "$state/apps.log" && break
  sleep 0.2
done
grep -q "Apps service stand-in at" "$state/apps.log" || { cat "$state/apps.log"; exit 1; }

mkdir -p /Fabrikam
for program in DotNet472.exe Red5.exe; do
  ln -sfn "$work/C:\\Fabrikam\\$program" "/Fabrikam/$program"
done

cat > "$state/nginx.conf" <<CONF
pid $state/nginx.pid;
error_log $state/nginx-error.log;
events {}
http {
  access_log $state/nginx-access.log;
  default_type application/octet-stream;
  server {
    listen 127.0.0.1:443 ssl;
    server_name $host;
    ssl_certificate $state/server.crt;
    ssl_certificate_key $state/server.key;
    root $state/www;
    location /Mobile/ApplicationServices/ {
      proxy_pass http://127.0.0.1:$apps_port;
    }
  }
}
CONF
if [ -f "$state/nginx.pid" ] && kill -0 "$(cat "$state/nginx.pid")" 2>/dev/null; then
  nginx -p "$state" -c "$state/nginx.conf" -s reload
else
  nginx -p "$state" -c "$state/nginx.conf"
fi
echo "stand-ins of $host are up for the working folder $work"
