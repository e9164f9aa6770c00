#!/usr/bin/env bash
# Builds every project and runs all the tests under Mono and Xvfb; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build QSM.slnx -nologo -v quiet || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# Mono's Windows Forms opens no X input method then (its XIM handling can crash under Xvfb).
export MONO_WINFORMS_XIM_STYLE=disabled
log=$(mktemp)
for attempt in 1 2; do
  xvfb-run -a mono "$runner" tests/bin/tests.dll -noshadow 2>&1 | tee "$log"
  status=${PIPESTATUS[0]}
  summary=$(grep -E 'Total: [0-9]+' "$log" | tail -n 1)
  # A runner that died in native code (no summary) is run once more.
  [ -n "$summary" ] && break
  echo "The test runner ended without a summary (exit $status); running the tests again."
done
rm -f "$log"
if [ -z "$summary" ]; then
  echo "0 passed, 1 failed"
  exit 1
fi
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(( $(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary") + $(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary") ))
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$(( total - failed - skipped )) passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
