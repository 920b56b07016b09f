#!/usr/bin/env bash
# Builds everything and runs all tests under Xvfb with Mono's console runner.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build WinStart.sln -nologo -v q
out=tests/WinStart.Tests/bin/Debug/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* "$out/"
set +e
PATH="$PWD/stubs/Browser:$PATH" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$out/xunit.console.exe" "$out/WinStart.Tests.dll" -parallel none -noshadow -appdomains denied | tee /tmp/winstart-tests.log
rc=${PIPESTATUS[0]}
set -e
total=$(grep -o 'Total: [0-9]*' /tmp/winstart-tests.log | tail -1 | grep -o '[0-9]*')
failed=$(grep -o 'Failed: [0-9]*' /tmp/winstart-tests.log | tail -1 | grep -o '[0-9]*')
errors=$(grep -o 'Errors: [0-9]*' /tmp/winstart-tests.log | tail -1 | grep -o '[0-9]*')
echo "tests: $((${total:-0} - ${failed:-0})) passed, $((${failed:-0} + ${errors:-0})) failed"
exit $rc
