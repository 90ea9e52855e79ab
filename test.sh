#!/usr/bin/env bash
# Builds everything, starts IisHost, checks its answers with curl and stops it.
cd "$(dirname "$0")"
dotnet build -v q stubs/IisHost && dotnet build -v q 001_ClientApp/src/SelfhostEndpoint/ClientApp || exit 1
mono stubs/IisHost/bin/Debug/net48/IisHost.exe & pid=$!
trap 'kill $pid' EXIT
base=http://localhost:10843/CompanyServices/
for i in $(seq 60); do curl -s -o /dev/null $base && break; sleep 1; done
pass=0 fail=0
check() { # name, path, Accept header, then the patterns that the answer must hold
    local name=$1 out; out=$(curl -si -H "Accept: $3" "$base$2"); shift 3
    for p; do grep -q -- "$p" <<<"$out" || { echo "FAIL $name: $p"; fail=$((fail+1)); return; }; done
    pass=$((pass+1))
}
check products AdventureWorks/Products application/xml 'Büyüteç' '<ListPrice>2.35</ListPrice><Name>Stabilo Pen 68<' 'Temizleme Spreyi'
check artists Chinook/Artists application/xml 'Ayrosimit' 'Megadet' 'Metalika' '<IsGroup>false</IsGroup><Name>Co Satriani<'
check xml "" application/xml 'Content-Type: application/xml' '<Name>Chinook List<' '<Name>Adventure Works List<'
check json "" application/json 'Content-Type: application/json' '^\[{.*"Name":"Adventure Works List"'
check atom "" application/atom+xml 'Content-Type: application/atom+xml' '<feed .*<title type="text">Company Services Resources<' 'href="Chinook"' 'href="AdventureWorks"'
check noFormat "" noFormat 'Content-Type: application/xml' '<ArrayOfResource .*<Name>Chinook List<'
check unrouted Nothing application/xml '^HTTP/1.1 404'
if mono 001_ClientApp/src/SelfhostEndpoint/ClientApp/bin/Debug/net48/ClientApp.exe | tr -d '\n' | grep -q '^\[{"Description".*<feed .*<ArrayOfResource '
then pass=$((pass+1)); else echo "FAIL client: JSON, Atom, then XML"; fail=$((fail+1)); fi
echo "$pass passed, $fail failed"
[ $fail = 0 ]
