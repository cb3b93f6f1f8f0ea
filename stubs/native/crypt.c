/* Stand-in for the maker's Crypt.dll (loaded by CryptHelper through LoadLibrary/GetProcAddress):
   EVNEVEL_CRYPT_buffer_encode / _decode / _status / _compress / _decompress, cdecl, as CryptHelper's delegates declare them.
   Encoded buffer: 'E' 'V' status(1) encodeinfo(1) keycode(4) keycheck(4) nonce(8) data, the data RC4-enciphered
   (first 768 bytes of keystream dropped) with key || nonce; keycheck (FNV-1a of the key) tells a wrong key; the nonce
   (FNV-1a of key and data) makes the same text and key give the same buffer, as ConfigurationMailServer compares them.
   Compressed buffer: 'E' 'V' status(2) 0 length(4) zlib data.
   Return codes as CryptHelper.CRYPTRETCODES; a NULL or too short output gives OUTPUT_BUFFER_TOO_SMALL and the size needed. */
#include <stdint.h>
#include <string.h>
#include <zlib.h>

enum { OK = 0, NOT_ENCODED = 1, WRONG_KEY = 2, NOT_COMPRESSED = 3, OUTPUT_BUFFER_TOO_SMALL = 4 };
enum { ENCRYPTED = 1, COMPRESSED = 2 };
enum { HEAD = 20, ZHEAD = 8 };

typedef struct { const uint8_t *key; uint32_t len; uint32_t code; } KEY_ST;

static void put32(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }
static uint32_t get32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

static uint32_t keycheck(const uint8_t *key, uint32_t len)
{
    uint32_t h = 2166136261u;
    while (len--) h = (h ^ *key++) * 16777619u;
    return h;
}

static void nonce(const uint8_t *key, uint32_t keylen, const uint8_t *buf, uint32_t buflen, uint8_t *out)
{
    uint64_t h = 14695981039346656037ull;
    uint32_t i;
    for (i = 0; i < keylen; i++) h = (h ^ key[i]) * 1099511628211ull;
    for (i = 0; i < buflen; i++) h = (h ^ buf[i]) * 1099511628211ull;
    for (i = 0; i < 8; i++) out[i] = h >> (8 * i);
}

static void rc4(const uint8_t *key, uint32_t keylen, const uint8_t *nonce, const uint8_t *in, uint8_t *out, uint32_t len)
{
    uint8_t s[256], t;
    uint32_t i, j = 0, n, k = 0;
    for (i = 0; i < 256; i++) s[i] = i;
    for (i = 0; i < 256; i++) {
        n = i % (keylen + 8);
        j = (j + s[i] + (n < keylen ? key[n] : nonce[n - keylen])) & 255;
        t = s[i]; s[i] = s[j]; s[j] = t;
    }
    for (i = j = 0, n = 0; n < 768 + len; n++) {
        i = (i + 1) & 255;
        j = (j + s[i]) & 255;
        t = s[i]; s[i] = s[j]; s[j] = t;
        if (n >= 768) { out[k] = in[k] ^ s[(s[i] + s[j]) & 255]; k++; }
    }
}

int EVNEVEL_CRYPT_buffer_status(const uint8_t *buf, uint32_t buflen, uint8_t *status, uint8_t *encodeinfo)
{
    int ours = buflen >= ZHEAD && buf[0] == 'E' && buf[1] == 'V'
        && ((buf[2] == ENCRYPTED && buflen >= HEAD) || buf[2] == COMPRESSED);
    *status = ours ? buf[2] : 0;
    *encodeinfo = ours ? buf[3] : 0;
    return OK;
}

int EVNEVEL_CRYPT_buffer_encode(const uint8_t *buf, uint32_t buflen, const uint8_t *key, uint32_t keylen, uint32_t keycode,
                                uint8_t encodeinfo, uint8_t *out, uint32_t *outlen)
{
    uint32_t need = HEAD + buflen;
    if (!out || *outlen < need) { *outlen = need; return OUTPUT_BUFFER_TOO_SMALL; }
    out[0] = 'E'; out[1] = 'V'; out[2] = ENCRYPTED; out[3] = encodeinfo;
    put32(out + 4, keycode);
    put32(out + 8, keycheck(key, keylen));
    nonce(key, keylen, buf, buflen, out + 12);
    rc4(key, keylen, out + 12, buf, out + HEAD, buflen);
    *outlen = need;
    return OK;
}

/* outlen is an out parameter for the caller: a NULL output asks for the size. */
int EVNEVEL_CRYPT_buffer_decode(const uint8_t *buf, uint32_t buflen, const KEY_ST *keys, uint32_t keynum, uint8_t *out, uint32_t *outlen)
{
    uint8_t status, info;
    uint32_t i;
    EVNEVEL_CRYPT_buffer_status(buf, buflen, &status, &info);
    if (status != ENCRYPTED) return NOT_ENCODED;
    for (i = 0; i < keynum; i++)
        if (keys[i].code == get32(buf + 4) && keycheck(keys[i].key, keys[i].len) == get32(buf + 8)) break;
    if (i == keynum) return WRONG_KEY;
    *outlen = buflen - HEAD;
    if (!out) return OUTPUT_BUFFER_TOO_SMALL;
    rc4(keys[i].key, keys[i].len, buf + 12, buf + HEAD, out, buflen - HEAD);
    return OK;
}

int EVNEVEL_CRYPT_buffer_compress(const uint8_t *buf, uint32_t buflen, uint8_t *out, uint32_t *outlen)
{
    uLongf n = compressBound(buflen);
    if (!out || *outlen < ZHEAD + n) { *outlen = ZHEAD + n; return OUTPUT_BUFFER_TOO_SMALL; }
    if (compress2(out + ZHEAD, &n, buf, buflen, Z_BEST_COMPRESSION) != Z_OK) return NOT_COMPRESSED;
    out[0] = 'E'; out[1] = 'V'; out[2] = COMPRESSED; out[3] = 0;
    put32(out + 4, buflen);
    *outlen = ZHEAD + n;
    return OK;
}

int EVNEVEL_CRYPT_buffer_decompress(const uint8_t *buf, uint32_t buflen, uint8_t *out, uint32_t *outlen)
{
    uint8_t status, info;
    uLongf n;
    EVNEVEL_CRYPT_buffer_status(buf, buflen, &status, &info);
    if (status != COMPRESSED) return NOT_COMPRESSED;
    n = get32(buf + 4);
    if (!out || *outlen < n) { *outlen = n; return OUTPUT_BUFFER_TOO_SMALL; }
    if (uncompress(out, &n, buf + ZHEAD, buflen - ZHEAD) != Z_OK) return NOT_COMPRESSED;
    *outlen = n;
    return OK;
}
