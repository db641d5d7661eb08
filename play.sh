#!/usr/bin/env bash
# The start: builds, then runs the game server stand-in on 127.0.0.1 (port $PORT, default 18080) and the player against it.
# Type lines on standard input: click <object> | type <object> <text> | touch <lane> [seconds] | scroll <object> <distance> | answer <button> | wait <seconds> | show | quit
# The player keeps its saved data (PlayerPrefs, downloaded tables) in ./PlayerData: remove it for a first run.
set -e
cd "$(dirname "$0")"
dotnet build Player/Player.csproj -v:q -nologo >&2
dotnet build stubs/GameServer/GameServer.csproj -v:q -nologo >&2
PORT=${PORT:-18080}
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll $PORT >&2 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
sleep 1
LOCALIZATION_URL=http://127.0.0.1:$PORT/Localization_encryption.txt dotnet Player/bin/Debug/net10.0/Player.dll "$PWD"
