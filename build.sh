#!/usr/bin/env bash
# Builds Zalvozo.Util, Zalvozo.Entity, the example and the tests for net48, and the Windows API
# stand-ins (stubs/win32) beside them.
# "./build.sh test" then runs the tests under Mono and fails when a test fails.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi
export MONO_IOMAP=all

dotnet build example/Zalvozo.Example.csproj -c Release -nologo -v q
dotnet build tests/Zalvozo.Tests.csproj -c Release -nologo -v q
tests=tests/bin/Release/net48
for output in example/bin/Release/net48 "$tests"; do
    for library in user32 wininet; do
        gcc -shared -fPIC -O2 -Wall -o "$output/lib$library.so" "stubs/win32/$library.c" -lpthread
    done
done

if [ "${1:-}" = test ]; then
    packages=$(dotnet nuget locals global-packages -l | sed -n 's/^global-packages: //p')
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$tests/Zalvozo.Tests.dll" -noshadow
fi
