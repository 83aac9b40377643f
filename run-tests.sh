#!/usr/bin/env bash
# Builds the program and its tests, then runs every test under Mono; an X display is made with
# Xvfb when none is set.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build tests/App.Tests.csproj -nologo -v q
out=tests/bin/Debug/net48
# The runner is copied beside the tests so that the program's folder is the test folder.
cp -u "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* "$out"/
run=(mono --debug "$out"/xunit.console.exe "$out"/App.Tests.dll -noappdomain -noshadow "$@")
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a -s "-screen 0 1280x1024x24" "${run[@]}"); fi
"${run[@]}"
