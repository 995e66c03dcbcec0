#!/usr/bin/env bash
# Builds the program, lays the stand-ins from stubs/ (the ffmpeg links, the licence service on
# 127.0.0.1:8765), points its settings at this machine and starts it under Mono, under Xvfb when
# there is no display.
set -e
cd "$(dirname "$0")"
dotnet build src/SydaRix.csproj -c Release -o build
bash stubs/lay-ffmpeg.sh build
python3 stubs/licence_server.py 8765 &
trap "kill $!" EXIT
sed -i -e 's#https://appcenter.example#http://127.0.0.1:8765#' -e 's#<value>a.rtmp.youtube.com</value>#<value>127.0.0.1</value>#' build/SydaRix.exe.config
cd build
if [ -n "$DISPLAY" ]; then mono SydaRix.exe; else xvfb-run -a mono SydaRix.exe; fi
