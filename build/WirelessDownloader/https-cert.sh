#!/bin/bash
# Sets up HTTPS on one port under Mono with a self-signed certificate for localhost: Mono's
# HttpListener takes a port's certificate and key from ~/.config/.mono/httplistener/<port>.cer and
# <port>.pvk, and a client trusts the certificate when it is in the machine's Mono certificate store
# (/usr/share/.mono/new-certs/Trust, PEM files named after the subject hash). The certificate is
# made once and kept beside the store (/usr/share/.mono/wcs-localhost), so later calls reuse it.
# Usage: https-cert.sh <port>
set -euo pipefail
port="$1"
listener="$HOME/.config/.mono/httplistener"
trust=/usr/share/.mono/new-certs/Trust
keep=/usr/share/.mono/wcs-localhost
mkdir -p "$listener" "$trust" "$keep"
if [ ! -f "$keep/cert.pem" ] || [ ! -f "$keep/key.pem" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
        -keyout "$keep/key.pem" -out "$keep/cert.pem" 2>/dev/null
fi
openssl x509 -in "$keep/cert.pem" -outform der -out "$listener/$port.cer"
openssl rsa -in "$keep/key.pem" -outform PVK -pvk-none -out "$listener/$port.pvk" 2>/dev/null
# The store looks a certificate up by <hash>.0, .1 ...; it is added unless it is there already.
hash="$(openssl x509 -in "$keep/cert.pem" -noout -subject_hash)"
n=0
while [ -e "$trust/$hash.$n" ]; do
    if cmp -s "$trust/$hash.$n" "$keep/cert.pem"; then exit 0; fi
    n=$((n + 1))
done
cp "$keep/cert.pem" "$trust/$hash.$n"
