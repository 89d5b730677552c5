#!/bin/bash
# Builds the program and its tests, starts the local SMTP server (python3-aiosmtpd) on a port of
# its own with a temporary maildir, runs the tests under Xvfb and stops the server.
set -e
cd "$(dirname "$0")"
xbuild /nologo /v:minimal TestaEmailGlobalTests.csproj
export SMTP_PORTA=${SMTP_PORTA:-2526}
base=$(mktemp -d)
export SMTP_PASTA=$base/maildir
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:$SMTP_PORTA -c aiosmtpd.handlers.Mailbox "$SMTP_PASTA" &
servidor=$!
trap 'kill $servidor; rm -rf "$base"' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$SMTP_PORTA) 2>/dev/null && break; sleep 0.2; done
xvfb-run -a nunit-console bin/Debug/TestaEmailGlobalTests.dll -nologo
