#!/usr/bin/env bash
# Starts the stand-in of the state cadastre's web service (server.py) in the background unless
# it already answers on 127.0.0.1:${WEBSERVICE_PORT:-8095}, then waits until it answers.
set -euo pipefail
port=${WEBSERVICE_PORT:-8095}
up() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
up && exit 0
nohup setsid python3 "$(dirname "$0")/server.py" >"${TMPDIR:-/tmp}/webservice-$port.log" 2>&1 &
for i in $(seq 100); do
    up && exit 0
    sleep 0.1
done
echo "the web service stand-in did not start on port $port" >&2
exit 1
