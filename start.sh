#!/usr/bin/env bash
# Starts easySET from its output folder, with the device stand-in announced on this machine
# (network through the Zeroconf stand-in, USB through the USB driver stand-in).
# Usage: bash start.sh [card folder whose logs the stand-in device serves]
set -u
cd "$(dirname "$0")/bin/Debug"
export MONO_IOMAP=all
export EASYSET_ZEROCONF_REGISTRY=${EASYSET_ZEROCONF_REGISTRY:-/tmp/easyset-zeroconf.txt}
export EASYSET_USB_DEVICE=${EASYSET_USB_DEVICE:-127.0.0.1:6544}
mono DeviceStandIn.exe --port 6543 --usb-port "${EASYSET_USB_DEVICE##*:}" ${1:+--logs "$1"} &
device=$!
trap 'kill $device 2>/dev/null' EXIT
if [ -n "${DISPLAY:-}" ]; then
  mono easySET.exe
else
  xvfb-run -a -s "-screen 0 1280x1024x24" mono easySET.exe
fi
