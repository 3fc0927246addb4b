#!/usr/bin/env bash
# Builds the program, its tests and the stand-ins under stubs/, then runs the tests under Mono,
# headless under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

dotnet build tests/KommDM-App.Tests -nologo -v q

# The sorter stand-in: stubs/kommdmsorter/bin/kommdmsorter.jar
rm -rf stubs/kommdmsorter/bin
javac -d stubs/kommdmsorter/bin/classes stubs/kommdmsorter/KommDMSorter.java
jar cfe stubs/kommdmsorter/bin/kommdmsorter.jar KommDMSorter -C stubs/kommdmsorter/bin/classes .

# The GitHub stand-in for the tests, on a free port of 127.0.0.1, stopped when the script ends.
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/github/server.py "$port" "$(mktemp -d)" tester tester-token tester/datamodel &
trap "kill $!" EXIT
export GHE_SERVER=http://127.0.0.1:$port GHE_USER=tester GHE_TOKEN=tester-token
until python3 -c "import socket; socket.create_connection(('127.0.0.1', $port))" 2> /dev/null; do sleep 0.2; done

# The settings that the tests save go to a folder of their own, not to the user's.
export XDG_CONFIG_HOME=$(mktemp -d) XDG_DATA_HOME=$(mktemp -d)
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
output=$(mktemp)
set +e
xvfb-run -a -s "-screen 0 1024x768x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/KommDM-App.Tests/bin/Debug/net48/KommDM-App.Tests.dll -noshadow 2>&1 | tee "$output"
status=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$output" |
    { read -r total errors failed skipped; echo "Tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; }
exit "$status"
