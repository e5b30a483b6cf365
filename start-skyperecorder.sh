#!/bin/sh
# Starts the call recorder (002) under Mono in a virtual X display, with a notification area
# (trayer) for its tray icon. Build first: dotnet build CallRecorder.sln
cd "$(dirname "$0")"
export MONO_IOMAP=all
# Stand-ins for the Windows programs it starts (explorer.exe, Notepad.exe).
export PATH="$PWD/stubs/bin:$PATH"
exec xvfb-run -a -s "-screen 0 1280x800x24" sh -c '
  command -v trayer >/dev/null && trayer --edge bottom --align right --widthtype pixel --width 120 --height 24 >/dev/null 2>&1 &
  exec mono SkypeRecorder/bin/Debug/net48/SkypeRecorder.exe "$@"' sh "$@"
