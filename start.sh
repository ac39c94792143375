#!/usr/bin/env bash
# Starts the weather service stand-in, then the program, which reaches it through http_proxy.
# Without a display it runs under Xvfb (SCREEN sets its size, e.g. 480x640x24 or 320x240x24).
# The stand-in (and Xvfb) stop when the program ends.
set -e
cd "$(dirname "$0")"
[ -f src/bin/Debug/net48/Weather.exe ] || dotnet build Weather.slnx -v q
port=${WEATHER_PORT:-8080}
mono stubs/WeatherService/bin/Debug/net48/WeatherService.exe "$port" &
pids=$!
trap 'kill $pids 2>/dev/null' EXIT
if [ -z "$DISPLAY" ]; then
  Xvfb :98 -screen 0 "${SCREEN:-240x320x24}" >/dev/null 2>&1 &
  pids="$pids $!"
  export DISPLAY=:98
fi
until (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null; do sleep 0.2; done
http_proxy=http://127.0.0.1:$port MONO_IOMAP=all mono src/bin/Debug/net48/Weather.exe
