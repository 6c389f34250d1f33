// Stand-in for the managed OpenSSL wrapper: a libcrypto certificate revocation list.
using System;
using OpenSSL.Core;

namespace OpenSSL.X509
{
    public class X509_CRL : Base
    {
        internal X509_CRL(IntPtr ptr, bool takeOwnership) : base(ptr, takeOwnership)
        {
        }

        public static X509_CRL FromDER(BIO bio) =>
            new X509_CRL(Native.ExpectNonNull(Native.d2i_X509_CRL_bio(bio.Handle, IntPtr.Zero)), true);

        protected override void OnDispose()
        {
            Native.X509_CRL_free(this.ptr);
        }
    }
}
