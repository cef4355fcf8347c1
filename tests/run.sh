#!/usr/bin/env bash
# Runs the xunit tests of bin/ under mono on a virtual X display (build first: dotnet build WebsiteBackupTool.slnx).
# The servers the tests start (Servers.cs) end with the test process.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" bin/WebsiteBackupTool.Tests.dll -noshadow "$@"
