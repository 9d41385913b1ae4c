#!/bin/bash
# Starts the site through run.sh, posts the form as a browser does and checks the output box.
cd "$(dirname "$0")" || exit 1
log=$(mktemp)
setsid ./run.sh > "$log" 2>&1 &
trap "kill -- -$!; rm -f $log" EXIT
url=http://127.0.0.1:8080/Default.aspx
for i in $(seq 120); do curl -sf $url > /dev/null && break; sleep 1; done
field() { grep -o "id=\"$1\" value=\"[^\"]*\"" <<< "$page" | cut -d'"' -f4; }
post() { # feature service name, password; prints the output box
    page=$(curl -s $url)
    curl -s $url --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" \
        --data-urlencode "txtFeatureServiceName=$1" -d txtEndpoint=http://portal.test/ -d txtUsername=morgan \
        --data-urlencode "txtPassword=$2" -d btnCreateFeatureService=Create | sed -n '/<textarea/,/<\/textarea>/p'
}
passed=0 failed=0
result() { if [ "$1" = 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $2: $out"; fi; }
out=$(post Roads secret)
grep -q "Logged in as morgan (portal.test)" <<< "$out" && grep -q "created: Roads" <<< "$out" &&
    grep -q "shared: Roads with all the peooples in the world" <<< "$out"
result $? "good input"
out=$(post Roads "")
grep -q "ArcGISWebException: Invalid username or password." <<< "$out" && ! grep -q "Logged in as" <<< "$out"
result $? "empty password"
out=$(post "" secret)
grep -q "Logged in as morgan" <<< "$out" && grep -q "ArcGISWebException: Item title is required." <<< "$out" &&
    ! grep -q "shared:" <<< "$out"
result $? "empty feature service name"
[ "$failed" = 0 ] || cat "$log"
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
