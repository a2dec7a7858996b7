#!/usr/bin/env bash
# Builds the solution, starts the stand-in server (stubs/ApiServer) on 127.0.0.1:5080 and then the
# main program from its output folder; `./start.sh updater` starts the updater from the program's
# Upgrade folder the way the program does. Under Xvfb when no display is set. The stand-in server
# stops when the program exits.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ToolBox.sln -c Debug -nologo -v q
export MONO_IOMAP=all
mono stubs/ApiServer/bin/Debug/net48/ApiServer.exe 5080 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
cd 003_ToolBoxHost/bin/Debug/net48
if [ "${1:-}" = updater ]; then
  run=(mono Upgrade/UpdateApp.exe /c "${PWD// /,}/ToolBox.Host.exe")
else
  run=(mono ToolBox.Host.exe "$@")
fi
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a "${run[@]}"); fi
"${run[@]}"
