#!/bin/bash
# Builds the player with its tests and runs them under Xvfb with the xunit console runner, in a
# fresh home folder so that saved settings start from their defaults. Ends with "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build tests/MiviVio.Tests/MiviVio.Tests.csproj -nologo -v q || exit 1
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
log=$(mktemp)
# Xvfb picks a free display itself and writes its number once it accepts connections; a server
# that fails to start says why instead of leaving the tests without a display.
xlog=$(mktemp); xnum=$(mktemp)
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp -ac 3> "$xnum" 2> "$xlog" &
xpid=$!
for _ in $(seq 300); do [ -s "$xnum" ] || ! kill -0 $xpid 2> /dev/null && break; sleep 0.1; done
[ -s "$xnum" ] || { echo "Xvfb failed to start:"; cat "$xlog"; kill $xpid 2> /dev/null; exit 1; }
DISPLAY=:$(cat "$xnum") HOME=$(mktemp -d) MONO_IOMAP=all mono "$runner" tests/MiviVio.Tests/bin/Debug/net48/MiviVio.Tests.dll -noappdomain -parallel none 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
kill $xpid
awk -F'[:,]' '/Total: / { for (i = 1; i < NF; i++) { if ($i ~ /Total$/) t = $(i+1); if ($i ~ /Failed$/) f = $(i+1); if ($i ~ /Errors$/) e = $(i+1); if ($i ~ /Skipped$/) s = $(i+1) } }
  END { printf "%d passed, %d failed\n", t - f - e - s, f + e }' "$log"
exit $rc
