// Stand-in for the managed OpenSSL wrapper: a libcrypto X509_STORE_CTX and the wrapper's CRL check.
using System;
using OpenSSL.Core;

namespace OpenSSL.X509
{
    public class X509StoreContext : Base
    {
        public X509StoreContext() : base(Native.ExpectNonNull(Native.X509_STORE_CTX_new()), true)
        {
        }

        /// <summary>
        /// 1 when the CRL was issued under the certificate's issuer name and does not list the certificate's
        /// serial number; 0 when it lists it or comes from another issuer.
        /// </summary>
        public int checkByCrl(X509_CRL crl, X509Certificate cert)
        {
            if (Native.X509_NAME_cmp(Native.X509_CRL_get_issuer(crl.Handle), Native.X509_get_issuer_name(cert.Handle)) != 0)
            {
                return 0;
            }
            return Native.X509_CRL_get0_by_cert(crl.Handle, out IntPtr revoked, cert.Handle) == 0 ? 1 : 0;
        }

        /// <summary>1 when the certificate chains to one of the trusted certificates at the current time, else 0.</summary>
        internal int Verify(X509Certificate cert, X509Certificate[] trusted)
        {
            IntPtr store = Native.ExpectNonNull(Native.X509_STORE_new());
            try
            {
                foreach (var root in trusted)
                {
                    Native.ExpectSuccess(Native.X509_STORE_add_cert(store, root.Handle));
                }
                Native.ExpectSuccess(Native.X509_STORE_CTX_init(this.ptr, store, cert.Handle, IntPtr.Zero));
                int result = Native.X509_verify_cert(this.ptr);
                Native.X509_STORE_CTX_cleanup(this.ptr);
                Native.ERR_clear_error();
                return result == 1 ? 1 : 0;
            }
            finally
            {
                Native.X509_STORE_free(store);
            }
        }

        protected override void OnDispose()
        {
            Native.X509_STORE_CTX_free(this.ptr);
        }
    }
}
