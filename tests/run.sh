#!/bin/bash
# Builds the stand-in's LD_PRELOAD library, starts Xvfb where no DISPLAY is set, and runs all tests.
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
if [ -z "$DISPLAY" ]; then
  n=99
  while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 &
  trap "kill $!" EXIT
  export DISPLAY=:$n
  sleep 1
fi
LD_PRELOAD="$PWD/stubs/ptyioctl.so" dotnet test tests/NGN_3A_Control.NET.Tests
