#!/usr/bin/env bash
# Starts the program: the server stand-in on 127.0.0.1:PORT (default 5080) and the launcher
# with the app's BaseUrl preference pointed at it and a central over the simulated radio.
# Further arguments go to the launcher (e.g. --location 47.37,8.54). Standard input answers the
# app's dialogs; closing it (Ctrl+D) or Ctrl+C ends the app, then the server.
set -e
cd "$(dirname "$0")/../.."
port="${1:-5080}"
shift || true
dotnet build stubs/Server -nologo -v q
dotnet build stubs/AndroidHost -nologo -v q
dotnet run --no-build --project stubs/Server -- --urls "http://127.0.0.1:$port" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
dotnet run --no-build --project stubs/AndroidHost -- --base-url "http://127.0.0.1:$port/gateway" --simulated-radio "$@"
