#!/usr/bin/env bash
# Stand-in for the user's qualified certificate, which sits on a token read through a crypto
# provider on Windows: a self-signed RSA certificate made with openssl, with its private key,
# installed in the current user's personal store of Mono (certmgr). Its subject has CN, SN, G,
# E and a SNILS (OID 1.2.643.100.3). Run again, it keeps the certificate already installed.
set -euo pipefail
store="$HOME/.config/.mono/certs/My"
if ls "$store"/*.cer >/dev/null 2>&1 && grep -lq "12345678901" "$store"/*.cer; then
    exit 0
fi
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
cd "$work"
openssl req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 730 -utf8 \
    -subj "/CN=Иванов Иван Иванович/SN=Иванов/GN=Иван Иванович/emailAddress=ivanov@example.org/1.2.643.100.3=12345678901" 2>/dev/null
openssl x509 -in cert.pem -outform DER -out cert.cer
openssl pkcs12 -export -legacy -in cert.pem -inkey key.pem -out cert.pfx -passout pass:demo
certmgr -add -c My cert.cer >/dev/null
certmgr -importKey -c -p demo My cert.pfx >/dev/null
echo "demo certificate installed"
