#!/bin/bash
# Makes a self-signed certificate for localhost and sets it up for HTTPS on one port under Mono:
# Mono's HttpListener takes a port's certificate and key from ~/.config/.mono/httplistener/<port>.cer
# and <port>.pvk, and a client trusts it when it is in the machine's Mono certificate store
# (/usr/share/.mono/new-certs/Trust, PEM files named after the subject hash).
# Usage: https-cert.sh <port>
set -euo pipefail
port="$1"
listener="$HOME/.config/.mono/httplistener"
trust=/usr/share/.mono/new-certs/Trust
work="$(mktemp -d)"
trap 'rm -rf "$work"' EXIT
mkdir -p "$listener" "$trust"
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -keyout "$work/key.pem" -out "$work/cert.pem" 2>/dev/null
openssl x509 -in "$work/cert.pem" -outform der -out "$listener/$port.cer"
openssl rsa -in "$work/key.pem" -outform PVK -pvk-none -out "$listener/$port.pvk" 2>/dev/null
# The store looks a certificate up by <hash>.0, .1 ...: earlier localhost certificates stay trusted.
hash="$(openssl x509 -in "$work/cert.pem" -noout -subject_hash)"
n=0
while [ -e "$trust/$hash.$n" ]; do n=$((n + 1)); done
cp "$work/cert.pem" "$trust/$hash.$n"
