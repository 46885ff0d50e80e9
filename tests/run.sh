#!/usr/bin/env bash
# Builds the program and the tests, then runs the tests under Mono and Xvfb.
# The ERP database stand-in must be running (stubs/erp-db/start.sh).
set -e
cd "$(dirname "$0")/.."
dotnet build tests/DRASATEC.Tests.csproj -c Release -nologo -v q
# The tests change the Release value: they get a copy of the registry folder
registry=$(mktemp -d)
trap 'rm -rf "$registry"' EXIT
cp -r stubs/WindowsHost/registry/. "$registry"
export LANG=ru_RU.UTF-8 MONO_IOMAP=all MONO_REGISTRY_PATH="$registry"
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Release/net48/DRASATEC.Tests.dll "$@"
