/*
 * Stand-in for CryptLib.dll, the native library that encrypts the passwords stored in the
 * settings (017 Cryptogram, imported by ordinal: #1 Encrypt, #2 Decrypt) and checks downloads
 * (049 Downloader, #3 GetMD5HashValue: the MD5 of a file); Library.dll.config maps the ordinals to
 * the functions below. It is not the real library and does not write its format:
 * it encrypts with AES-256-CBC (OpenSSL) under a key derived from the password (SHA-256 of its
 * UTF-16 text), a random IV written in front of the cipher text:
 *
 *   iv[16] | cipher text (PKCS#7 padded)
 *
 * Like the real entry points, a call with dest NULL only reports the size in *destCount, and a
 * second call fills dest. Built by the build into bin/libCryptLib.so.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <openssl/evp.h>
#include <openssl/rand.h>

#define IV_SIZE 16
#define BLOCK 16
#define MD5_SIZE 16

static size_t wlen(const uint16_t *s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    return n;
}

static void derive_key(const uint16_t *password, unsigned char key[32])
{
    unsigned int len = 0;
    EVP_Digest(password, wlen(password) * 2, key, &len, EVP_sha256(), NULL);
}

static int crypt(int enc, const unsigned char *key, const unsigned char *iv,
                 const unsigned char *in, int inlen, unsigned char *out, int *outlen)
{
    EVP_CIPHER_CTX *ctx = EVP_CIPHER_CTX_new();
    int n1 = 0, n2 = 0, ok;
    ok = ctx && EVP_CipherInit_ex(ctx, EVP_aes_256_cbc(), NULL, key, iv, enc)
        && EVP_CipherUpdate(ctx, out, &n1, in, inlen)
        && EVP_CipherFinal_ex(ctx, out + n1, &n2);
    EVP_CIPHER_CTX_free(ctx);
    *outlen = n1 + n2;
    return ok;
}

/* #1 */
int CryptLibEncrypt(unsigned char *dest, uint32_t *destCount, const unsigned char *source,
                    uint32_t sourceCount, const uint16_t *password)
{
    unsigned char key[32];
    int len = 0;
    if (!destCount || (!source && sourceCount)) return 0;
    *destCount = IV_SIZE + (sourceCount / BLOCK + 1) * BLOCK;
    if (!dest) return 1;
    derive_key(password, key);
    if (RAND_bytes(dest, IV_SIZE) != 1) return 0;
    if (!crypt(1, key, dest, source, (int)sourceCount, dest + IV_SIZE, &len)) return 0;
    *destCount = IV_SIZE + (uint32_t)len;
    return 1;
}

/* #2 */
int CryptLibDecrypt(unsigned char *dest, uint32_t *destCount, const unsigned char *source,
                    uint32_t sourceCount, const uint16_t *password)
{
    unsigned char key[32];
    unsigned char plain[4096 + BLOCK];
    int len = 0;
    if (!destCount || !source || sourceCount < IV_SIZE + BLOCK || (sourceCount - IV_SIZE) % BLOCK
        || sourceCount - IV_SIZE > sizeof(plain) - BLOCK) return 0;
    derive_key(password, key);
    if (!crypt(0, key, source, source + IV_SIZE, (int)(sourceCount - IV_SIZE), plain, &len)) return 0;
    if (dest) {
        if (*destCount < (uint32_t)len) return 0;
        memcpy(dest, plain, (size_t)len);
    }
    *destCount = (uint32_t)len;
    return 1;
}

/* #3: the MD5 of the file at path (UTF-16; "\\" separators taken as "/") */
int CryptLibGetMD5HashValue(const uint16_t *path, unsigned char *dest, uint32_t *destCount)
{
    char name[4096];
    unsigned char buffer[65536];
    size_t n = 0, read;
    unsigned int length = 0;
    int ok;
    if (!path || !destCount) return 0;
    for (; *path && n + 4 < sizeof(name); path++) {
        uint32_t c = *path == '\\' ? '/' : *path;
        if (c < 0x80) name[n++] = (char)c;
        else if (c < 0x800) { name[n++] = (char)(0xC0 | (c >> 6)); name[n++] = (char)(0x80 | (c & 0x3F)); }
        else { name[n++] = (char)(0xE0 | (c >> 12)); name[n++] = (char)(0x80 | ((c >> 6) & 0x3F)); name[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    name[n] = 0;
    FILE *file = fopen(name, "rb");
    if (!file) return 0;
    if (!dest) {
        fclose(file);
        *destCount = MD5_SIZE;
        return 1;
    }
    EVP_MD_CTX *ctx = EVP_MD_CTX_new();
    ok = ctx && EVP_DigestInit_ex(ctx, EVP_md5(), NULL);
    while (ok && (read = fread(buffer, 1, sizeof(buffer), file)) > 0) {
        ok = EVP_DigestUpdate(ctx, buffer, read);
    }
    ok = ok && !ferror(file) && EVP_DigestFinal_ex(ctx, dest, &length);
    EVP_MD_CTX_free(ctx);
    fclose(file);
    *destCount = length;
    return ok;
}
