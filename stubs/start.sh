#!/usr/bin/env bash
# Starts SmartCastStudio with the stand-ins of stubs/ (phone, adb, user32): builds it, points its
# settings at this machine, starts a phone stand-in (usb, wireless or none) and the program, under
# Xvfb when there is no display. The phone stand-in's output goes to phone.log.
set -eu
here=$(cd "$(dirname "$0")/.." && pwd)
mode=${1:-usb}
cd "$here"
dotnet build -v q SmartCastStudio.csproj >/dev/null
config="${XDG_CONFIG_HOME:-$HOME/.config}/SmartCastStudio/settings.json"
mkdir -p "$(dirname "$config")"
python3 - "$config" "$here/stubs/adb" <<'PY'
import json, os, sys
path, adb = sys.argv[1], sys.argv[2]
settings = json.load(open(path)) if os.path.exists(path) else {}
settings.update(adbPath=adb, wirelessHost="127.0.0.1", discoverAddress="127.0.0.1")
json.dump(settings, open(path, "w"))
PY
case "$mode" in
  usb) python3 stubs/phone.py --usb > phone.log 2>&1 & ;;
  wireless) (sleep 5; python3 stubs/phone.py --connect 127.0.0.1:40011) > phone.log 2>&1 & ;;
  search) python3 stubs/phone.py > phone.log 2>&1 & ;;
  none) ;;
esac
trap 'kill $(jobs -p) 2>/dev/null; stubs/adb kill-server' EXIT
if [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a -s "-screen 0 1280x800x24" mono bin/Debug/net48/SmartCastStudio.exe
else
  mono bin/Debug/net48/SmartCastStudio.exe
fi
