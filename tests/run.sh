#!/usr/bin/env bash
# Builds Program, then runs it under mono as a user would and checks what it prints and returns.
cd "$(dirname "$0")/.." || exit 2
dotnet build -nologo -v q Program.csproj || { echo "0 passed, 1 failed"; exit 1; }
bin=bin/Debug/net48 passed=0 failed=0

check() # NAME RETURNCODE REGEX ARGS...: the program, given ARGS, returns RETURNCODE and prints REGEX in all
{
    local name=$1 code=$2 regex=$3 out got
    shift 3
    out=$(mono "$bin/Program.exe" "$@" 2>&1)
    got=$?
    if [ "$got" = "$code" ] && [[ $out =~ ^$regex$ ]]; then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        printf 'FAIL %s: returned %s, printed:\n%s\n' "$name" "$got" "$out"
    fi
}

check "J1 default format" 0 "Program\.exe - v1\.0\.0[^ ]* - Program" "$bin/Program.exe"
check "J2 version and PE placeholders" 0 "CommandLine\|True\|False" --Format "{FileDescription}|{PE.IsCLR}|{PE.Is64Bit}" "$bin/CommandLine.dll"
check "J3 missing file's full path" 2 "$PWD/missing\.exe
Error: File does not exist" -e "{Exception.FileName}" missing.exe
check "J4 no file name" 1 ".*required value.*--Format.*--ErrorFormat.*"
check "not a PE image" 2 "README\.md - [^
]+
Error: .+" README.md

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
