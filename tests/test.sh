#!/bin/bash
# Drives TitleTestPage.aspx as a browser does, through ./start.sh on ports of its own.
cd "$(dirname "$0")/.."
export PORT=18080 FCGI_PORT=19000
url=http://127.0.0.1:$PORT/TitleTestPage.aspx pass=0 fail=0
./start.sh > /tmp/titletestpage.log 2>&1 & site=$!
trap 'kill $site' EXIT
for i in $(seq 60); do page=$(curl -sf "$url") && break; sleep 1; done
field() { sed -n "/name=\"$1\"/s/.*value=\"\([^\"]*\)\".*/\1/p"; }
# post BOX TEXT BUTTON=VALUE: sends TEXT in BOX and the button with the page's state and prints the answer
post() {
  curl -s -w '\n%{http_code}' "$url" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE <<< "$page")" \
    --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION <<< "$page")" \
    --data-urlencode "$1=$2" --data-urlencode "$3"
}
check() { if [ "$2" = "$3" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL $1: got '$2', want '$3'"; fi; }
check encrypt "$(post TextBox1 'Hello world' Button1=Encrypt | field TextBox2)" 'OGNosRD/XYVpGitrd8EUKw=='
check decrypt "$(post TextBox3 'OGNosRD/XYVpGitrd8EUKw==' Button2=Decrypt | field TextBox4)" 'Hello world'
answer=$(post TextBox3 'not base64!' Button2=Decrypt)
check "not Base64" "$(field TextBox4 <<< "$answer")$(tail -n1 <<< "$answer")" 200
echo "$pass passed, $fail failed"
[ $fail = 0 ]
