#!/usr/bin/env bash
# Starts the back end's stand-in on 127.0.0.1:5080 and the app on it (stubs/Droid); Ctrl-C stops both.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/Server/Server.csproj -v q -nologo -clp:ErrorsOnly
dotnet build stubs/Droid/Droid.csproj -v q -nologo -clp:ErrorsOnly
dotnet run --no-build --project stubs/Server -- 5080 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null; do sleep 0.5; done
dotnet run --no-build --project stubs/Droid
