#!/bin/bash
# Starts the guestbook on http://127.0.0.1:PORT/leaveword.aspx: mono-fastcgi-server4 behind nginx.
# Usage: start.sh [PORT] [APPDIR]; PORT defaults to $PORT or 8080, APPDIR to this folder (built).
# Makes MVCSample.MDB from LeaveWord.sql when it is missing; Ctrl-C stops both servers.
PORT=${1:-${PORT:-8080}}
APP=$(cd "${2:-$(dirname "$0")}" && pwd)
RUN=$(mktemp -d) && chmod 755 "$RUN"
[ -f "$APP/MVCSample.MDB" ] || sqlite3 "$APP/MVCSample.MDB" < "$APP/LeaveWord.sql" || exit 1
sed -e "s|@PORT@|$PORT|g; s|@APP@|$APP|g; s|@RUN@|$RUN|g" "$APP/nginx.conf" > "$RUN/nginx.conf"
fastcgi-mono-server4 --applications=/:"$APP" --socket=unix --filename="$RUN/fcgi.sock" &
FCGI=$!
trap 'kill $FCGI $NGINX 2>/dev/null; wait; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
# nginx's workers must be able to write to the server's socket.
while [ ! -S "$RUN/fcgi.sock" ]; do kill -0 $FCGI 2>/dev/null || exit 1; sleep 0.2; done
chmod 666 "$RUN/fcgi.sock"
nginx -e "$RUN/error.log" -p "$RUN" -c "$RUN/nginx.conf" &
NGINX=$!
echo "Serving http://127.0.0.1:$PORT/leaveword.aspx"
wait $NGINX
