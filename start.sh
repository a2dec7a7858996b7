#!/usr/bin/env bash
# Builds the solution, starts the stand-in server (stubs/ApiServer) on 127.0.0.1:5080 and then the
# main program from its output folder; `./start.sh updater` starts the updater from the program's
# Upgrade folder the way the program does. Under Xvfb when no display is set. The stand-in server
# stops once neither the program nor the updater runs from that folder (the program starts the
# updater, which restarts the program).
set -euo pipefail
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a "$0" "$@"; fi
cd "$(dirname "$0")"
dotnet build ToolBox.sln -c Debug -nologo -v q
export MONO_IOMAP=all
mono stubs/ApiServer/bin/Debug/net48/ApiServer.exe 5080 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
cd ToolBox.Host/bin/Debug/net48
if [ "${1:-}" = updater ]; then
  mono Upgrade/UpdateApp.exe /c "${PWD// /,}/ToolBox.Host.exe" || true
else
  mono ToolBox.Host.exe "$@" || true
fi
running() {
  local p
  for p in $(pgrep -f '(ToolBox\.Host|UpdateApp)\.exe'); do
    [ "$(readlink "/proc/$p/cwd")" = "$PWD" ] && return 0
  done
  return 1
}
while running; do sleep 1; done
