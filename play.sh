#!/usr/bin/env bash
# Plays the game on the commands read from standard input: builds, starts the leaderboard stand-in
# on 127.0.0.1, runs the start, and stops the server at the end.
set -e
cd "$(dirname "$0")"
port=${LEADERBOARD_PORT:-5080}
for project in start stubs/Leaderboard; do
    dotnet build "$project" -v q -nologo -clp:ErrorsOnly >/dev/null
done
dotnet stubs/Leaderboard/bin/Debug/net10.0/Leaderboard.dll "$port" local-key >/dev/null &
server=$!
trap 'kill $server' EXIT
sleep 1
LEADERBOARD_URL="http://127.0.0.1:$port/api.php" dotnet start/bin/Debug/net10.0/Start.dll
