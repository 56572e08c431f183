#!/usr/bin/env bash
# Starts the stand-in server and the game together; the game reads its commands from standard input.
set -e
cd "$(dirname "$0")"
dotnet build Game.slnx -v q -nologo >/dev/null
port=${SERVER_PORT:-5080}
# a server already running on the port is used as it is, so that its accounts outlive the game
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  dotnet stubs/Server/bin/Debug/net10.0/Server.dll "$port" >/dev/null &
  trap 'kill $!' EXIT
  sleep 1
fi
GAME_SERVER=http://127.0.0.1:$port/ dotnet example/bin/Debug/net10.0/example.dll
