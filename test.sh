#!/usr/bin/env bash
# Builds every part and runs the tests under Mono; the last line reads "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build TalleLor.sln -nologo -v q -clp:ErrorsOnly || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
out=tests/TalleLor.Tests/bin
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$out/TalleLor.Tests.dll" -noappdomain -parallel none -xml "$out/results.xml" "$@"
rc=$?
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print('%s passed, %s failed' % (a.get('passed'), int(a.get('failed')) + int(a.get('errors', '0'))))
PY
exit $rc
