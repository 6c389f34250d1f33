#!/usr/bin/env bash
# Builds every part, the stand-ins and the examples, then runs all tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build Project.sln -nologo -v q
xvfb-run -a dotnet test Project.sln --no-build -nologo
