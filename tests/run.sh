#!/usr/bin/env bash
# Builds the tests, lays the ffmpeg links, starts the licence stand-in and runs xunit under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/SydaRix.Tests.csproj -c Release -o build-tests
bash stubs/lay-ffmpeg.sh build-tests
python3 stubs/licence_server.py 8765 &
trap "kill $!" EXIT
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd build-tests
HOME=$(mktemp -d) xvfb-run -a mono "$runner" SydaRix.Tests.dll "$@"
