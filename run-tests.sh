#!/usr/bin/env bash
# Installs what the build and the tests need, builds everything and runs every test.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v socat >/dev/null \
   || ! fc-list 2>/dev/null | grep -qi ipagothic; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb socat fonts-ipafont-gothic >/dev/null
fi

dotnet build tests -nologo -v q
gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
log=$(mktemp)
set +e
xvfb-run -a env LD_PRELOAD="$PWD/stubs/ptyserial.so" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/SWL90-UT4.Tests.dll -parallel none -noappdomain 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
set -e
# One plain closing line: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' "$log" \
  | awk '{ printf "%d passed, %d failed\n", $1 - $2 - $3, $2 + $3 }'
rm -f "$log"
exit "$status"
