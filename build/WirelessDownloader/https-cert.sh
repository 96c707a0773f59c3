#!/bin/bash
# Sets up HTTPS on one port under Mono with a self-signed certificate for localhost: Mono's
# HttpListener takes a port's certificate and key from ~/.config/.mono/httplistener/<port>.cer and
# <port>.pvk, and a client trusts the certificate when it is in the machine's Mono certificate store
# (/usr/share/.mono/new-certs/Trust, PEM files named after the subject hash). The certificate is
# made once and kept beside the store (/usr/share/.mono/wcs-localhost), so later calls reuse it.
# Mono's listener can't use some RSA keys that openssl makes (the certificate it makes from the
# .cer and .pvk has no private key, so no TLS handshake starts): the key kept, also one kept by an
# earlier run, is checked through Mono as the listener loads it, and one that fails is dropped
# (its certificate also from the store) and a new one made.
# Usage: https-cert.sh <port>
set -euo pipefail
port="$1"
listener="$HOME/.config/.mono/httplistener"
trust=/usr/share/.mono/new-certs/Trust
keep=/usr/share/.mono/wcs-localhost
mkdir -p "$listener" "$trust" "$keep"
while true; do
    if [ ! -f "$keep/cert.pem" ] || [ ! -f "$keep/key.pem" ]; then
        openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
            -keyout "$keep/key.pem" -out "$keep/cert.pem" 2>/dev/null
    fi
    openssl x509 -in "$keep/cert.pem" -outform der -out "$listener/$port.cer"
    openssl rsa -in "$keep/key.pem" -outform PVK -pvk-none -out "$listener/$port.pvk" 2>/dev/null
    hash="$(openssl x509 -in "$keep/cert.pem" -noout -subject_hash)"
    usable="$(CER="$listener/$port.cer" PVK="$listener/$port.pvk" csharp -r:Mono.Security.dll -e 'print(System.Security.Cryptography.X509Certificates.RSACertificateExtensions.CopyWithPrivateKey(new System.Security.Cryptography.X509Certificates.X509Certificate2(Environment.GetEnvironmentVariable("CER")), (System.Security.Cryptography.RSA)Mono.Security.Authenticode.PrivateKey.CreateFromFile(Environment.GetEnvironmentVariable("PVK")).RSA).HasPrivateKey);')"
    if [ "$usable" = True ]; then
        break
    elif [ "$usable" != False ]; then
        echo "https-cert.sh: the key could not be checked with Mono: $usable" >&2
        exit 1
    fi
    for f in "$trust/$hash".*; do
        if [ -e "$f" ] && cmp -s "$f" "$keep/cert.pem"; then rm -f "$f"; fi
    done
    rm -f "$keep/cert.pem" "$keep/key.pem"
done
# The store looks a certificate up by <hash>.0, .1 ...; it is added unless it is there already.
n=0
while [ -e "$trust/$hash.$n" ]; do
    if cmp -s "$trust/$hash.$n" "$keep/cert.pem"; then exit 0; fi
    n=$((n + 1))
done
cp "$keep/cert.pem" "$trust/$hash.$n"
