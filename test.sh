#!/usr/bin/env bash
# Builds the solution and runs every test under Mono (under Xvfb when no display is set).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ToolBox.sln -c Debug -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
run=(mono "$runner" tests/ToolBox.Tests/bin/Debug/net48/ToolBox.Tests.dll -nologo -parallel none)
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a "${run[@]}"); fi
"${run[@]}" "$@"
