#!/bin/bash
# Installs what is missing, builds everything and runs every test; fails when one fails.
set -e
cd "$(dirname "$0")"
. ./tools.sh
ensure_packages
ensure_desktop_key
build_all
export MONO_IOMAP=all
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
set +e
with_display timeout 1800 mono "$RUNNER" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none | tee test-output.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" test-output.log | tail -1)
if [ -n "$summary" ]; then
    read total errors failed skipped <<<"$(echo "$summary" | grep -oE "[0-9]+" | tr '\n' ' ')"
    echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
rm -f test-output.log
exit $status
