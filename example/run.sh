#!/bin/sh
# Builds and starts the example viewer. Without a display it starts Xvfb on :99 with openbox;
# look at it with `import -display :99 -window root shot.png`, drive it with `DISPLAY=:99 xdotool`.
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q
export FONTCONFIG_FILE="$PWD/fonts.conf"
# Mono's Help.ShowHelp runs this program with the help address; no help pages ship here.
export MONO_HELP_VIEWER="${MONO_HELP_VIEWER:-echo}"
if [ -z "$DISPLAY" ]; then
    Xvfb :99 -screen 0 1280x900x24 &
    export DISPLAY=:99
    sleep 1
    openbox &
fi
exec mono bin/Debug/net48/hkAvFindExample.exe
