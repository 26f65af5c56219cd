#!/usr/bin/env bash
# Starts the add-in as a user would: the gateway and FTP stand-ins on this machine, then the Excel
# stand-in with the add-in on a sheet (stubs/sample.csv unless another CSV file is named).
set -e
cd "$(dirname "$0")"
dotnet build src/ExcelSms_2007Plugin.csproj -v q -nologo
dotnet build stubs/SmsGateway/SmsGateway.csproj -v q -nologo
export MONO_IOMAP=all
ftproot=$(mktemp -d)
mkdir "$ftproot/voice"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
mono stubs/SmsGateway/bin/Debug/net48/SmsGateway.exe "${GATEWAY_PORT:-8085}" stubs/SmsGateway/accounts.txt "$ftproot" &
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -w -d "$ftproot" -u FTP_USERNAME -P FTP_PASSWORD &
mono src/bin/Debug/net48/Excel.exe src/bin/Debug/net48/ExcelSms_2007Plugin.dll "${1:-stubs/sample.csv}"
