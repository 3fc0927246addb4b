#!/usr/bin/env bash
# Starts the program, with the GitHub stand-in (stubs/github/server.py) beside it on
# 127.0.0.1:${GITHUB_PORT:-8765}; run ./build.sh first.
set -euo pipefail
cd "$(dirname "$0")"
port=${GITHUB_PORT:-8765}
python3 stubs/github/server.py "$port" stubs/github/data kommdm kommdm-token kommdm/datamodel &
trap "kill $!" EXIT
echo "Sign in with SERVER http://127.0.0.1:$port, USER kommdm and TOKEN kommdm-token."
MONO_IOMAP=all mono src/bin/Debug/net48/KommDM-App.exe
