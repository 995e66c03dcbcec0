#!/usr/bin/env bash
# Stand-in for the ffmpeg the Windows build ships beside the program: links to Debian's ffmpeg and
# ffprobe in folder $1. Mono needs each twice: its managed check looks for a file named
# "ffmpeg\ffmpeg.exe", its native start turns the backslash round and runs "ffmpeg/ffmpeg.exe".
set -e
mkdir -p "$1/ffmpeg"
for tool in ffmpeg ffprobe; do
    ln -sf "$(command -v $tool)" "$1/ffmpeg\\$tool.exe"
    ln -sf "$(command -v $tool)" "$1/ffmpeg/$tool.exe"
done
