/*
 * Stand-in for Windows CryptoAPI (advapi32.dll, crypt32.dll) with the ViPNet CSP ("Infotecs Cryptographic Service
 * Provider", type 2), used by CryptoCore's VipNet and DosTekCloud providers (NativeCryptography/CryptoApi.cs). Only the
 * functions that the C# code calls, with CryptoAPI's conventions: a size query with a null buffer, failure as FALSE
 * with the error code left where Mono's SetLastError reads it (errno).
 * Key containers: one PKCS#12 file "<container>.p12" per container in the folder that VIPNET_CSP_CONTAINERS names;
 * the PIN set with PP_SIGNATURE_PIN opens it at the first key use. The machine's OpenSSL has no GOST, so the hash
 * CALG_GR3411 is SHA-256 here and keys are RSA (PKCS#1 v1.5); signatures are little-endian, as CryptoAPI gives them.
 * Built by build-and-test.sh into libadvapi32.so (linked also as libAdvapi32.so and libcrypt32.so), found by Mono
 * through LD_LIBRARY_PATH.
 */
#include <dirent.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <openssl/core_names.h>
#include <openssl/evp.h>
#include <openssl/param_build.h>
#include <openssl/pkcs12.h>
#include <openssl/provider.h>
#include <openssl/x509.h>

typedef int BOOL;
typedef uint32_t DWORD;
typedef unsigned char BYTE;

#define PROVIDER_NAME "Infotecs Cryptographic Service Provider"
#define PROVIDER_TYPE 2
#define PROVIDER_VERSION 0x0402 /* 4.2 */
#define CRYPT_VERIFYCONTEXT 0xF0000000u
#define CRYPT_FIRST 1
#define CALG_GR3411 0x801E
#define CALG_RSA_SIGN 0x2400
#define HP_HASHVAL 2
#define KP_ALGID 7
#define KP_KEYLEN 9
#define KP_CERTIFICATE 26
#define PP_ENUMCONTAINERS 2
#define PP_VERSION 5
#define PP_SIGNATURE_PIN 33
#define PUBLICKEYBLOB 6
#define RSA1 0x31415352
#define HASH_SIZE 32

#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define NTE_BAD_DATA 0x80090005
#define NTE_BAD_SIGNATURE 0x80090006
#define NTE_BAD_ALGID 0x80090008
#define NTE_BAD_TYPE 0x8009000A
#define NTE_NOT_FOUND 0x80090011
#define NTE_BAD_KEYSET 0x80090016
#define NTE_KEYSET_NOT_DEF 0x80090019
#define NTE_NO_KEY 0x8009000D
#define SCARD_W_WRONG_CHV 0x8010006B
#define CRYPT_E_ASN1_BADTAG 0x8009310B

/* The structures of NativeCryptography/Structs.cs. */
typedef struct { DWORD cbData; BYTE *pbData; } CRYPTOAPI_BLOB;
typedef struct { char *pszObjId; CRYPTOAPI_BLOB Parameters; } CRYPT_ALGORITHM_IDENTIFIER;
typedef struct { DWORD cbData; BYTE *pbData; DWORD cUnusedBits; } CRYPT_BIT_BLOB;
typedef struct { CRYPT_ALGORITHM_IDENTIFIER Algorithm; CRYPT_BIT_BLOB PublicKey; } CERT_PUBLIC_KEY_INFO;
typedef struct { DWORD dwLowDateTime, dwHighDateTime; } FILETIME;
typedef struct {
    DWORD dwVersion;
    CRYPTOAPI_BLOB SerialNumber;
    CRYPT_ALGORITHM_IDENTIFIER SignatureAlgorithm;
    CRYPTOAPI_BLOB Issuer;
    FILETIME NotBefore, NotAfter;
    CRYPTOAPI_BLOB Subject;
    CERT_PUBLIC_KEY_INFO SubjectPublicKeyInfo;
    CRYPTOAPI_BLOB IssuerUniqueId, SubjectUniqueId;
    DWORD cExtension;
    void *rgExtension;
} CERT_INFO;
typedef struct { DWORD dwCertEncodingType; BYTE *pbCertEncoded; DWORD cbCertEncoded; CERT_INFO *pCertInfo; void *hCertStore; } CERT_CONTEXT;

typedef struct { char *path; char *pin; EVP_PKEY *key; X509 *cert; int next; } Provider;
typedef struct { Provider *provider; EVP_MD_CTX *md; BYTE value[HASH_SIZE]; int done; } Hash;
typedef struct { EVP_PKEY *key; X509 *cert; } Key;
typedef struct { CERT_CONTEXT context; CERT_INFO info; X509 *x509; BYTE *der; BYTE *parameters; char oid[128]; } Certificate;

static BOOL fail(DWORD error)
{
    errno = (int)error;
    return 0;
}

/* CryptoAPI's output convention: the size alone for a null buffer, ERROR_MORE_DATA for a short one. */
static BOOL give(const void *data, DWORD size, BYTE *out, DWORD *length)
{
    DWORD room = *length;
    *length = size;
    if (out == NULL) return 1;
    if (room < size) return fail(ERROR_MORE_DATA);
    memcpy(out, data, size);
    return 1;
}

static void reverse(BYTE *data, size_t size)
{
    for (size_t i = 0; i < size / 2; i++) {
        BYTE b = data[i];
        data[i] = data[size - 1 - i];
        data[size - 1 - i] = b;
    }
}

static const char *containers(void)
{
    const char *folder = getenv("VIPNET_CSP_CONTAINERS");
    return folder ? folder : "";
}

static int container_filter(const struct dirent *entry)
{
    size_t n = strlen(entry->d_name);
    return n > 4 && strcmp(entry->d_name + n - 4, ".p12") == 0;
}

/* The container's key and certificate, read with the PIN on first use. */
static BOOL open_container(Provider *provider)
{
    static int providers_loaded;
    if (provider->key) return 1;
    if (provider->path == NULL) return fail(NTE_NO_KEY);
    if (!providers_loaded) { /* older PKCS#12 ciphers (BouncyCastle's, for one) are in the legacy provider */
        OSSL_PROVIDER_load(NULL, "legacy");
        OSSL_PROVIDER_load(NULL, "default");
        providers_loaded = 1;
    }
    FILE *file = fopen(provider->path, "rb");
    if (file == NULL) return fail(NTE_BAD_KEYSET);
    PKCS12 *p12 = d2i_PKCS12_fp(file, NULL);
    fclose(file);
    if (p12 == NULL) return fail(NTE_BAD_KEYSET);
    int ok = PKCS12_parse(p12, provider->pin ? provider->pin : "", &provider->key, &provider->cert, NULL);
    PKCS12_free(p12);
    return ok && provider->key ? 1 : fail(SCARD_W_WRONG_CHV);
}

static Key *new_key(EVP_PKEY *pkey, X509 *cert)
{
    Key *key = calloc(1, sizeof(Key));
    key->key = pkey;
    key->cert = cert;
    return key;
}

static BYTE *hash_value(Hash *hash)
{
    if (!hash->done) {
        EVP_DigestFinal_ex(hash->md, hash->value, NULL);
        hash->done = 1;
    }
    return hash->value;
}

static EVP_PKEY_CTX *rsa_context(EVP_PKEY *key, int verify)
{
    EVP_PKEY_CTX *context = EVP_PKEY_CTX_new(key, NULL);
    if (context == NULL || (verify ? EVP_PKEY_verify_init(context) : EVP_PKEY_sign_init(context)) <= 0
        || EVP_PKEY_CTX_set_rsa_padding(context, RSA_PKCS1_PADDING) <= 0
        || EVP_PKEY_CTX_set_signature_md(context, EVP_sha256()) <= 0) {
        EVP_PKEY_CTX_free(context);
        return NULL;
    }
    return context;
}

/* advapi32 */

BOOL CryptAcquireContext(Provider **handle, const char *container, const char *name, DWORD type, DWORD flags)
{
    if (name == NULL || strcmp(name, PROVIDER_NAME) != 0 || type != PROVIDER_TYPE) return fail(NTE_KEYSET_NOT_DEF);
    char *path = NULL;
    if (!(flags & CRYPT_VERIFYCONTEXT)) {
        if (container == NULL || strchr(container, '/')) return fail(NTE_BAD_KEYSET);
        path = malloc(strlen(containers()) + strlen(container) + 6);
        sprintf(path, "%s/%s.p12", containers(), container);
        FILE *file = fopen(path, "rb");
        if (file == NULL) {
            free(path);
            return fail(NTE_BAD_KEYSET);
        }
        fclose(file);
    }
    *handle = calloc(1, sizeof(Provider));
    (*handle)->path = path;
    return 1;
}

BOOL CryptReleaseContext(Provider *provider, DWORD flags)
{
    EVP_PKEY_free(provider->key);
    X509_free(provider->cert);
    free(provider->path);
    free(provider->pin);
    free(provider);
    return 1;
}

BOOL CryptGetProvParam(Provider *provider, DWORD param, BYTE *data, DWORD *length, DWORD flags)
{
    if (param == PP_VERSION) {
        DWORD version = PROVIDER_VERSION;
        return give(&version, sizeof version, data, length);
    }
    if (param != PP_ENUMCONTAINERS) return fail(NTE_BAD_TYPE);
    if (flags & CRYPT_FIRST) provider->next = 0;
    struct dirent **entries;
    int count = scandir(containers(), &entries, container_filter, alphasort);
    char name[256] = "";
    if (count > provider->next) snprintf(name, sizeof name, "%.*s", (int)strlen(entries[provider->next]->d_name) - 4, entries[provider->next]->d_name);
    for (int i = 0; i < count; i++) free(entries[i]);
    if (count >= 0) free(entries);
    if (count <= provider->next) return fail(ERROR_NO_MORE_ITEMS);
    if (!give(name, (DWORD)strlen(name) + 1, data, length)) return 0;
    if (data) provider->next++;
    return 1;
}

BOOL CryptSetProvParam(Provider *provider, DWORD param, const BYTE *data, DWORD flags)
{
    if (param != PP_SIGNATURE_PIN) return fail(NTE_BAD_TYPE);
    free(provider->pin);
    provider->pin = strdup((const char *)data);
    return 1;
}

BOOL CryptCreateHash(Provider *provider, DWORD algorithm, Key *key, DWORD flags, Hash **handle)
{
    if (algorithm != CALG_GR3411) return fail(NTE_BAD_ALGID);
    Hash *hash = calloc(1, sizeof(Hash));
    hash->provider = provider;
    hash->md = EVP_MD_CTX_new();
    EVP_DigestInit_ex(hash->md, EVP_sha256(), NULL);
    *handle = hash;
    return 1;
}

BOOL CryptHashData(Hash *hash, const BYTE *data, DWORD length, DWORD flags)
{
    EVP_DigestUpdate(hash->md, data, length);
    return 1;
}

BOOL CryptGetHashParam(Hash *hash, DWORD param, BYTE *data, DWORD *length, DWORD flags)
{
    if (param != HP_HASHVAL) return fail(NTE_BAD_TYPE);
    return give(data ? hash_value(hash) : NULL, HASH_SIZE, data, length);
}

BOOL CryptSetHashParam(Hash *hash, DWORD param, const BYTE *data, DWORD flags)
{
    if (param != HP_HASHVAL) return fail(NTE_BAD_TYPE);
    memcpy(hash->value, data, HASH_SIZE);
    hash->done = 1;
    return 1;
}

BOOL CryptDestroyHash(Hash *hash)
{
    EVP_MD_CTX_free(hash->md);
    free(hash);
    return 1;
}

BOOL CryptGetUserKey(Provider *provider, DWORD keySpec, Key **handle)
{
    if (!open_container(provider)) return 0;
    EVP_PKEY_up_ref(provider->key);
    if (provider->cert) X509_up_ref(provider->cert);
    *handle = new_key(provider->key, provider->cert);
    return 1;
}

BOOL CryptGetKeyParam(Key *key, DWORD param, BYTE *data, DWORD *length, DWORD flags)
{
    DWORD value;
    switch (param) {
    case KP_ALGID:
        value = CALG_RSA_SIGN;
        return give(&value, sizeof value, data, length);
    case KP_KEYLEN:
        value = (DWORD)EVP_PKEY_get_bits(key->key);
        return give(&value, sizeof value, data, length);
    case KP_CERTIFICATE: {
        if (key->cert == NULL) return fail(NTE_NOT_FOUND);
        BYTE *der = NULL;
        int size = i2d_X509(key->cert, &der);
        BOOL result = give(der, (DWORD)size, data, length);
        OPENSSL_free(der);
        return result;
    }
    default:
        return fail(NTE_BAD_TYPE);
    }
}

/* PUBLICKEYBLOB: BLOBHEADER (type, version, reserved, algorithm), RSAPUBKEY (magic, bits, exponent), modulus LE. */
BOOL CryptExportKey(Key *key, void *exportKey, DWORD blobType, DWORD flags, BYTE *data, DWORD *length)
{
    if (blobType != PUBLICKEYBLOB) return fail(NTE_BAD_TYPE);
    DWORD bits = (DWORD)EVP_PKEY_get_bits(key->key), size = 20 + (bits + 7) / 8;
    BYTE *blob = calloc(1, size);
    BIGNUM *n = NULL, *e = NULL;
    EVP_PKEY_get_bn_param(key->key, OSSL_PKEY_PARAM_RSA_N, &n);
    EVP_PKEY_get_bn_param(key->key, OSSL_PKEY_PARAM_RSA_E, &e);
    DWORD header[5] = { 0x0206, CALG_RSA_SIGN, RSA1, bits, (DWORD)BN_get_word(e) };
    memcpy(blob, header, sizeof header);
    BN_bn2lebinpad(n, blob + 20, (int)(size - 20));
    BN_free(n);
    BN_free(e);
    BOOL result = give(blob, size, data, length);
    free(blob);
    return result;
}

BOOL CryptImportKey(Provider *provider, const BYTE *data, DWORD length, void *publicKey, DWORD flags, Key **handle)
{
    DWORD header[5];
    if (length < sizeof header) return fail(NTE_BAD_DATA);
    memcpy(header, data, sizeof header);
    if ((header[0] & 0xFF) != PUBLICKEYBLOB || header[2] != RSA1 || length < 20 + (header[3] + 7) / 8) return fail(NTE_BAD_DATA);
    BIGNUM *n = BN_lebin2bn(data + 20, (int)((header[3] + 7) / 8), NULL), *e = BN_new();
    BN_set_word(e, header[4]);
    OSSL_PARAM_BLD *builder = OSSL_PARAM_BLD_new();
    OSSL_PARAM_BLD_push_BN(builder, OSSL_PKEY_PARAM_RSA_N, n);
    OSSL_PARAM_BLD_push_BN(builder, OSSL_PKEY_PARAM_RSA_E, e);
    OSSL_PARAM *params = OSSL_PARAM_BLD_to_param(builder);
    EVP_PKEY_CTX *context = EVP_PKEY_CTX_new_from_name(NULL, "RSA", NULL);
    EVP_PKEY *key = NULL;
    if (EVP_PKEY_fromdata_init(context) > 0) EVP_PKEY_fromdata(context, &key, EVP_PKEY_PUBLIC_KEY, params);
    EVP_PKEY_CTX_free(context);
    OSSL_PARAM_free(params);
    OSSL_PARAM_BLD_free(builder);
    BN_free(n);
    BN_free(e);
    if (key == NULL) return fail(NTE_BAD_DATA);
    *handle = new_key(key, NULL);
    return 1;
}

BOOL CryptDestroyKey(Key *key)
{
    EVP_PKEY_free(key->key);
    X509_free(key->cert);
    free(key);
    return 1;
}

BOOL CryptSignHash(Hash *hash, DWORD keySpec, const char *description, DWORD flags, BYTE *signature, DWORD *length)
{
    if (!open_container(hash->provider)) return 0;
    size_t size = (size_t)EVP_PKEY_get_size(hash->provider->key);
    DWORD room = *length;
    *length = (DWORD)size;
    if (signature == NULL) return 1;
    if (room < size) return fail(ERROR_MORE_DATA);
    EVP_PKEY_CTX *context = rsa_context(hash->provider->key, 0);
    int ok = context && EVP_PKEY_sign(context, signature, &size, hash_value(hash), HASH_SIZE) > 0;
    EVP_PKEY_CTX_free(context);
    if (!ok) return fail(NTE_BAD_DATA);
    reverse(signature, size);
    *length = (DWORD)size;
    return 1;
}

BOOL CryptVerifySignature(Hash *hash, const BYTE *signature, DWORD length, Key *key, const char *description, DWORD flags)
{
    BYTE *bigEndian = malloc(length);
    memcpy(bigEndian, signature, length);
    reverse(bigEndian, length);
    EVP_PKEY_CTX *context = rsa_context(key->key, 1);
    int ok = context && EVP_PKEY_verify(context, bigEndian, length, hash_value(hash), HASH_SIZE) == 1;
    EVP_PKEY_CTX_free(context);
    free(bigEndian);
    return ok ? 1 : fail(NTE_BAD_SIGNATURE);
}

/* crypt32 */

CERT_CONTEXT *CertCreateCertificateContext(DWORD encoding, const BYTE *data, DWORD length)
{
    const BYTE *p = data;
    X509 *x509 = d2i_X509(NULL, &p, length);
    if (x509 == NULL) {
        errno = (int)CRYPT_E_ASN1_BADTAG;
        return NULL;
    }
    Certificate *c = calloc(1, sizeof(Certificate));
    c->x509 = x509;
    c->der = malloc(length);
    memcpy(c->der, data, length);
    c->context = (CERT_CONTEXT){ encoding, c->der, length, &c->info, NULL };
    c->info.dwVersion = (DWORD)X509_get_version(x509);

    ASN1_OBJECT *oid;
    const BYTE *key;
    int keyLength;
    X509_ALGOR *algorithm;
    X509_PUBKEY_get0_param(&oid, &key, &keyLength, &algorithm, X509_get_X509_PUBKEY(x509));
    OBJ_obj2txt(c->oid, sizeof c->oid, oid, 1);
    int type;
    const void *value;
    X509_ALGOR_get0(NULL, &type, &value, algorithm);
    ASN1_TYPE *parameters = ASN1_TYPE_new();
    if (type != V_ASN1_UNDEF && ASN1_TYPE_set1(parameters, type, value)) {
        int size = i2d_ASN1_TYPE(parameters, &c->parameters);
        c->info.SubjectPublicKeyInfo.Algorithm.Parameters = (CRYPTOAPI_BLOB){ (DWORD)size, c->parameters };
    }
    ASN1_TYPE_free(parameters);
    c->info.SubjectPublicKeyInfo.Algorithm.pszObjId = c->oid;
    c->info.SubjectPublicKeyInfo.PublicKey = (CRYPT_BIT_BLOB){ (DWORD)keyLength, (BYTE *)key, 0 };
    return &c->context;
}

BOOL CertFreeCertificateContext(CERT_CONTEXT *context)
{
    Certificate *c = (Certificate *)context;
    X509_free(c->x509);
    OPENSSL_free(c->parameters);
    free(c->der);
    free(c);
    return 1;
}

BOOL CryptImportPublicKeyInfo(Provider *provider, DWORD encoding, CERT_PUBLIC_KEY_INFO *info, Key **handle)
{
    if (info->Algorithm.pszObjId == NULL || strcmp(info->Algorithm.pszObjId, "1.2.840.113549.1.1.1") != 0)
        return fail(NTE_BAD_ALGID);
    const BYTE *p = info->PublicKey.pbData;
    EVP_PKEY *key = d2i_PublicKey(EVP_PKEY_RSA, NULL, &p, (long)info->PublicKey.cbData);
    if (key == NULL) return fail(NTE_BAD_DATA);
    *handle = new_key(key, NULL);
    return 1;
}
