#!/usr/bin/env bash
# Stand-in for the stage controller's USB dongle and the joystick, which these machines lack.
# Runs the command given to it with two pseudo-terminal pairs in place (socat, as root):
#   /dev/ttyUSB0  the dongle, as the program sees it; its other end is $STAGE_DIR/stage
#   /dev/ttyUSB1  the joystick;                        its other end is $STAGE_DIR/joystick
# What the program sends is always read off into $STAGE_DIR/stage.log and joystick.log, so its
# writes never block; replies are written to the other end, e.g.
#   printf 'T:2350;B:3300\r' > /tmp/stage/stage     printf '[512;512;1;500]\r\n' > /tmp/stage/joystick
# The command runs with stubs/ttyshim.c preloaded, so that Mono's SerialPort can open a pty.
# Usage: stubs/stage.sh COMMAND [ARGS...]
set -u
here=$(cd "$(dirname "$0")" && pwd)
export STAGE_DIR=${STAGE_DIR:-/tmp/stage}
mkdir -p "$STAGE_DIR"
gcc -shared -fPIC -O2 -o "$STAGE_DIR/ttyshim.so" "$here/ttyshim.c" -ldl || exit 1

pids=()
for pair in ttyUSB0:stage ttyUSB1:joystick; do
  dev=/dev/${pair%%:*} end=$STAGE_DIR/${pair##*:}
  rm -f "$dev" "$end"
  socat "pty,link=$dev,raw,echo=0" "pty,link=$end,raw,echo=0" & pids+=($!)
  for _ in $(seq 50); do [[ -e $dev && -e $end ]] && break; sleep 0.1; done
  cat "$end" > "$end.log" & pids+=($!)
done
trap 'kill "${pids[@]}" 2>/dev/null; rm -f /dev/ttyUSB0 /dev/ttyUSB1' EXIT

LD_PRELOAD="$STAGE_DIR/ttyshim.so${LD_PRELOAD:+:$LD_PRELOAD}" "$@"
