#!/usr/bin/env bash
# Builds everything, makes the database afresh and runs all tests (the README command).
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null 2>&1; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null
fi
bash db/setup.sh
dotnet build KDFAppServices.sln -nologo -v q
dotnet run --no-build --project examples/KDFAppServices.Example.csproj
dotnet test tests/KDFAppServices.Tests.csproj --no-build -nologo 2>&1 | tee /tmp/kdf-test.log
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/tests: \2 passed, \1 failed, \3 skipped/p' /tmp/kdf-test.log
