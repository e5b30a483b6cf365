#!/bin/sh
# Starts the call app stand-in under the process name of the app, "Skype": the process monitor
# knows a process by its executable's name, so Mono's runtime runs from a copy of that name.
# Build first: dotnet build CallRecorder.sln
here=$(cd "$(dirname "$0")" && pwd)
dir=$(mktemp -d)
cp "$(readlink -f "$(command -v mono)")" "$dir/Skype"
exec "$dir/Skype" "$here/bin/Debug/net48/Skype.exe" "$@"
