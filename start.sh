#!/usr/bin/env bash
# Starts the program against the stand-in master station (stubs/): builds what is needed,
# makes a pseudo-terminal pair with socat, runs the simulator on one end with three slaves
# (frequency 33, group 0) and the program with stubs/ptyserial.so preloaded.
# Type the printed port path into Form1's port box. Without a desktop it runs under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"

dotnet build tests -nologo -v q >/dev/null
gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl

dir=$(mktemp -d)
socat -d -d "pty,raw,echo=0,link=$dir/master" "pty,raw,echo=0,link=$dir/port" 2>"$dir/socat.log" &
socat_pid=$!
trap 'kill $socat_pid ${sim_pid:-} 2>/dev/null; rm -rf "$dir"' EXIT
while [ ! -e "$dir/master" ] || [ ! -e "$dir/port" ]; do sleep 0.1; done
mono tests/bin/Debug/net48/MasterStation.exe "$dir/master" --log "$dir/frames.log" \
  --slave 1,33,0,SLAVE1DATA --slave 2,33,0,SLAVE2DATA --slave 3,33,0,SLAVE3DATA &
sim_pid=$!

echo "Port to type into Form1: $dir/port   (frames received: $dir/frames.log)"
cd src/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  LD_PRELOAD="$OLDPWD/stubs/ptyserial.so" mono SWL90-UT4.exe
else
  xvfb-run -a -s "-screen 0 1024x768x24" env LD_PRELOAD="$OLDPWD/stubs/ptyserial.so" mono SWL90-UT4.exe
fi
