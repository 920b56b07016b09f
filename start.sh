#!/usr/bin/env bash
# Builds, writes the sample database beside WinStart.exe and starts the program under Mono.
# Arguments go to the stand-in database writer: [--code DISTRIBUTORCODE] [--branded]
set -e
cd "$(dirname "$0")"
root=$(pwd)
dotnet build WinStart.sln -nologo -v q
out=WinStart/bin/Debug/net48
mono stubs/DatabaseWriter/bin/Debug/net48/DatabaseWriter.exe "$out" "$@"
cd "$out"
PATH="$root/stubs/Browser:$PATH" MONO_IOMAP=all MONO_HELP_VIEWER="$root/stubs/HelpViewer/help-viewer" exec mono WinStart.exe
