#!/usr/bin/env bash
# Starts or stops the weighbridge stand-ins (run as root):
#   weighbridge.sh start | stop
# start makes two network namespaces joined by a veth pair: $RN_NS-cam (the cameras at
# $RN_NET.2:8080, /front and /rear, which leave their recordings in /$RN_NET.2/, removed by stop)
# and $RN_NS-host ($RN_NET.1, where the weighbridge application runs, with the weighbridge server on
# its 127.0.0.1:$RN_SERVER_PORT), and a scale on the pseudo-terminal linked as $RN_SCALE that sends
# $RN_FRAME. Nothing listens outside these.
set -e
cd "$(dirname "$0")"
NS=${RN_NS:-renrenia}
NET=${RN_NET:-192.168.77}
KEY=${RN_KEY:-weighbridge-shared-key}
SCALE=${RN_SCALE:-/dev/ttySRN0}
FRAME=${RN_FRAME:-ST,+00123kg}
SERVER_PORT=${RN_SERVER_PORT:-8090}
RUN=/tmp/$NS-standins

case "$1" in
start)
  mkdir -p "$RUN"
  ip netns add "$NS-host"
  ip netns add "$NS-cam"
  ip link add "$NS-h" type veth peer name "$NS-c"
  ip link set "$NS-h" netns "$NS-host"
  ip link set "$NS-c" netns "$NS-cam"
  ip -n "$NS-host" addr add "$NET.1/24" dev "$NS-h"
  ip -n "$NS-cam" addr add "$NET.2/24" dev "$NS-c"
  for side in host:h cam:c; do
    ip -n "$NS-${side%:*}" link set lo up
    ip -n "$NS-${side%:*}" link set "$NS-${side#*:}" up
  done
  ip netns exec "$NS-cam" mono bin/WeighbridgeDevices.exe cameras "$NET.2" 8080 >"$RUN/cameras.log" 2>&1 &
  echo $! >"$RUN/cameras.pid"
  ip netns exec "$NS-host" mono bin/WeighbridgeDevices.exe server 127.0.0.1 "$SERVER_PORT" "$KEY" >"$RUN/server.log" 2>&1 &
  echo $! >"$RUN/server.pid"
  python3 scale.py "$SCALE" "$FRAME" >"$RUN/scale.log" 2>&1 &
  echo $! >"$RUN/scale.pid"
  for _ in $(seq 100); do
    [ "$(cat "$RUN"/*.log | grep -c ' on ')" = 3 ] && break
    sleep 0.1
  done
  cat "$RUN"/*.log
  ;;
stop)
  for pid in "$RUN"/*.pid; do
    [ -e "$pid" ] && { kill "$(cat "$pid")" 2>/dev/null || true; rm -f "$pid"; }
  done
  ip netns del "$NS-host" 2>/dev/null || true
  ip netns del "$NS-cam" 2>/dev/null || true
  rm -f "/$NET.2/front.mjpeg" "/$NET.2/rear.mjpeg"
  rmdir "/$NET.2" 2>/dev/null || true
  ;;
*)
  echo "usage: $0 start|stop" >&2
  exit 2
  ;;
esac
