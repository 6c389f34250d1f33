// Stand-in for the managed OpenSSL wrapper: the libcrypto (OpenSSL 3, libcrypto.so.3) calls that the wrapper's classes and OpenSSL.X509's CMS_ContentInfo make.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OpenSSL.Core
{
    internal static class Native
    {
        private const string Lib = "libcrypto.so.3";

        /// <summary>Returns ptr, or throws the error queue when libcrypto returned NULL.</summary>
        public static IntPtr ExpectNonNull(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                throw new OpenSslException();
            }
            return ptr;
        }

        /// <summary>Returns ret, or throws the error queue when libcrypto returned 0 or less.</summary>
        public static int ExpectSuccess(int ret)
        {
            if (ret <= 0)
            {
                throw new OpenSslException();
            }
            return ret;
        }

        private static bool legacyLoaded;

        /// <summary>
        /// Loads OpenSSL 3's legacy provider (with the default one, which an explicit load no longer brings by itself),
        /// so that PKCS#12 containers encrypted with older algorithms (RC2, 3DES) can be read.
        /// </summary>
        public static void LoadLegacyAlgorithms()
        {
            lock (Lib)
            {
                if (!legacyLoaded)
                {
                    ExpectNonNull(OSSL_PROVIDER_load(IntPtr.Zero, "default"));
                    ExpectNonNull(OSSL_PROVIDER_load(IntPtr.Zero, "legacy"));
                    legacyLoaded = true;
                }
            }
        }

        [DllImport(Lib)] public static extern IntPtr OSSL_PROVIDER_load(IntPtr libctx, string name);

        // Errors
        [DllImport(Lib)] public static extern ulong ERR_get_error();
        [DllImport(Lib)] public static extern void ERR_error_string_n(ulong e, StringBuilder buf, UIntPtr len);
        [DllImport(Lib)] public static extern void ERR_clear_error();

        // BIO
        [DllImport(Lib)] public static extern IntPtr BIO_s_mem();
        [DllImport(Lib)] public static extern IntPtr BIO_new(IntPtr type);
        [DllImport(Lib)] public static extern IntPtr BIO_new_file(string filename, string mode);
        [DllImport(Lib)] public static extern int BIO_write(IntPtr b, byte[] data, int len);
        [DllImport(Lib)] public static extern int BIO_read(IntPtr b, byte[] data, int len);
        [DllImport(Lib)] public static extern ulong BIO_number_written(IntPtr bio);
        [DllImport(Lib)] public static extern int BIO_free(IntPtr a);

        // Stacks
        [DllImport(Lib)] public static extern int OPENSSL_sk_num(IntPtr st);
        [DllImport(Lib)] public static extern IntPtr OPENSSL_sk_value(IntPtr st, int i);
        [DllImport(Lib)] public static extern void OPENSSL_sk_free(IntPtr st);

        // Certificates, keys, PKCS#12
        [DllImport(Lib)] public static extern IntPtr d2i_X509_bio(IntPtr bp, IntPtr x509);
        [DllImport(Lib)] public static extern IntPtr PEM_read_bio_X509(IntPtr bp, IntPtr x, IntPtr cb, IntPtr u);
        [DllImport(Lib)] public static extern int PEM_write_bio_X509(IntPtr bp, IntPtr x);
        [DllImport(Lib)] public static extern void X509_free(IntPtr a);
        [DllImport(Lib)] public static extern IntPtr X509_get_issuer_name(IntPtr a);
        [DllImport(Lib)] public static extern int X509_NAME_cmp(IntPtr a, IntPtr b);
        [DllImport(Lib)] public static extern IntPtr d2i_PKCS12_bio(IntPtr bp, IntPtr p12);
        [DllImport(Lib)] public static extern int PKCS12_parse(IntPtr p12, string pass, out IntPtr pkey, out IntPtr cert, IntPtr ca);
        [DllImport(Lib)] public static extern void PKCS12_free(IntPtr a);
        [DllImport(Lib)] public static extern void EVP_PKEY_free(IntPtr pkey);
        [DllImport(Lib)] public static extern int EVP_PKEY_is_a(IntPtr pkey, string name);
        [DllImport(Lib)] public static extern int EVP_PKEY_get_bn_param(IntPtr pkey, string key_name, ref IntPtr bn);
        [DllImport(Lib)] public static extern int BN_num_bits(IntPtr a);
        [DllImport(Lib)] public static extern int BN_bn2binpad(IntPtr a, byte[] to, int tolen);
        [DllImport(Lib)] public static extern void BN_clear_free(IntPtr a);

        // CRLs and verification
        [DllImport(Lib)] public static extern IntPtr d2i_X509_CRL_bio(IntPtr bp, IntPtr crl);
        [DllImport(Lib)] public static extern void X509_CRL_free(IntPtr a);
        [DllImport(Lib)] public static extern IntPtr X509_CRL_get_issuer(IntPtr crl);
        [DllImport(Lib)] public static extern int X509_CRL_get0_by_cert(IntPtr crl, out IntPtr ret, IntPtr x);
        [DllImport(Lib)] public static extern IntPtr X509_STORE_new();
        [DllImport(Lib)] public static extern void X509_STORE_free(IntPtr v);
        [DllImport(Lib)] public static extern int X509_STORE_add_cert(IntPtr ctx, IntPtr x);
        [DllImport(Lib)] public static extern IntPtr X509_STORE_CTX_new();
        [DllImport(Lib)] public static extern void X509_STORE_CTX_free(IntPtr ctx);
        [DllImport(Lib)] public static extern int X509_STORE_CTX_init(IntPtr ctx, IntPtr store, IntPtr x509, IntPtr chain);
        [DllImport(Lib)] public static extern void X509_STORE_CTX_cleanup(IntPtr ctx);
        [DllImport(Lib)] public static extern int X509_verify_cert(IntPtr ctx);

        // CMS (OpenSSL.X509)
        [DllImport(Lib)] public static extern IntPtr CMS_sign(IntPtr signcert, IntPtr pkey, IntPtr certs, IntPtr data, int flags);
        [DllImport(Lib)] public static extern IntPtr d2i_CMS_bio(IntPtr bp, IntPtr cms);
        [DllImport(Lib)] public static extern int i2d_CMS_bio(IntPtr bp, IntPtr cms);
        [DllImport(Lib)] public static extern int CMS_is_detached(IntPtr cms);
        [DllImport(Lib)] public static extern IntPtr CMS_get1_certs(IntPtr cms);
        [DllImport(Lib)] public static extern int CMS_verify(IntPtr cms, IntPtr certs, IntPtr store, IntPtr dcont, IntPtr outBio, int flags);
        [DllImport(Lib)] public static extern void CMS_ContentInfo_free(IntPtr cms);
    }
}
