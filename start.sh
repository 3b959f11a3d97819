#!/usr/bin/env bash
# Starts the app on the console phone (stubs/Phone), with the stand-in for its two SOAP services
# (stubs/Services) answering from the data folder given as the argument, stubs/Services/data by default.
set -e
cd "$(dirname "$0")"
data="$(realpath "${1:-stubs/Services/data}")"
dotnet build -v q -nologo stubs/Services/Services.csproj >&2
dotnet build -v q -nologo stubs/Phone/Phone.csproj >&2
# The phone starts once the service stand-in listens, which it says in its first line.
coproc services { exec dotnet stubs/Services/bin/Debug/net10.0/Services.dll "$data"; }
trap 'kill $services_PID' EXIT
read -r listening <&"${services[0]}" && echo "$listening" >&2
dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll
