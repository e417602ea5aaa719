#!/usr/bin/env bash
# Starts the shop: fastcgi-mono-server4 on the web root behind nginx on 127.0.0.1:$PORT (8080).
set -eu
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
PORT=${PORT:-8080}
FCGIPORT=${FCGIPORT:-9000}
TMP=$PWD/run/tmp
WEBROOT=$PWD/TalleLor.Web/src
mkdir -p "$TMP"
# The newer generation's SQLite database (config/TalleLor.Config names it) is made from the shipped schema when missing.
DB=$WEBROOT/$(sed -n 's#.*<MainConnectstring>\(.*\)</MainConnectstring>.*#\1#p' "$WEBROOT/config/TalleLor.Config"); [ -f "$DB" ] || sqlite3 "$DB" < "$WEBROOT/App_Data/TalleLor.sql"
sed -e "s#@WEBROOT@#$WEBROOT#g" -e "s#@PORT@#$PORT#g" -e "s#@FCGIPORT@#$FCGIPORT#g" -e "s#@TMP@#$TMP#g" \
    run/nginx.conf > "$TMP/nginx.conf"
nohup fastcgi-mono-server4 /applications=/:"$WEBROOT"/ /socket=tcp:127.0.0.1:$FCGIPORT \
    > "$TMP/mono.log" 2>&1 &
echo $! > "$TMP/mono.pid"
nginx -c "$TMP/nginx.conf" -p "$TMP"
# The licence-server stand-in (always refuses) on the port that TalleLor.Config's CheckUpdateServer names.
nohup python3 stubs/LicenceServer/licence_server.py ${LICENCEPORT:-8081} > "$TMP/licence.log" 2>&1 &
echo $! > "$TMP/licence.pid"
# The payment-gateway stand-in (always answers "unpaid") on the port that config/pay.config names.
nohup python3 stubs/PayGateway/pay_gateway.py ${PAYPORT:-8082} > "$TMP/pay.log" 2>&1 &
echo $! > "$TMP/pay.pid"
echo "shop at http://127.0.0.1:$PORT/"
