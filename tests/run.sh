#!/bin/sh
# Builds the library and its tests, and runs them under Mono; starts Xvfb with a window
# manager when there is no display. The last line reads "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build tests -nologo -v q || exit 1
export FONTCONFIG_FILE="$PWD/example/fonts.conf"
export MONO_HELP_VIEWER=touch
if [ -n "$DISPLAY" ]; then
    exec mono tests/bin/Debug/net48/hkAvFindTests.exe
fi
exec xvfb-run -a -s "-screen 0 1280x900x24" sh -c 'openbox 2>/dev/null & sleep 1; mono tests/bin/Debug/net48/hkAvFindTests.exe'
