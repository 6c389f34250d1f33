// Stand-in for the managed OpenSSL wrapper: a libcrypto X509 certificate, with its private key when read from PKCS#12.
using System;
using System.Text;
using OpenSSL.Core;

namespace OpenSSL.X509
{
    public class X509Certificate : Base
    {
        internal X509Certificate(IntPtr ptr, bool takeOwnership) : base(ptr, takeOwnership)
        {
        }

        /// <summary>The private key that came with the certificate (PKCS#12), else null.</summary>
        public CryptoKey PrivateKey { get; private set; }

        /// <summary>Reads a PKCS#12 container: its certificate with its private key.</summary>
        public static X509Certificate FromPKCS12(BIO bio, string password)
        {
            IntPtr p12 = Native.ExpectNonNull(Native.d2i_PKCS12_bio(bio.Handle, IntPtr.Zero));
            try
            {
                Native.ExpectSuccess(Native.PKCS12_parse(p12, password, out IntPtr pkey, out IntPtr cert, IntPtr.Zero));
                return new X509Certificate(Native.ExpectNonNull(cert), true)
                {
                    PrivateKey = pkey == IntPtr.Zero ? null : new CryptoKey(pkey, true),
                };
            }
            finally
            {
                Native.PKCS12_free(p12);
            }
        }

        public static X509Certificate FromDER(BIO bio) =>
            new X509Certificate(Native.ExpectNonNull(Native.d2i_X509_bio(bio.Handle, IntPtr.Zero)), true);

        /// <summary>Reads a PEM certificate, or a DER one when the data is no PEM.</summary>
        internal static X509Certificate FromFile(string path)
        {
            using (var bio = BIO.File(path, "rb"))
            {
                var cert = Native.PEM_read_bio_X509(bio.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                if (cert != IntPtr.Zero)
                {
                    return new X509Certificate(cert, true);
                }
            }
            Native.ERR_clear_error();
            using (var bio = BIO.File(path, "rb"))
            {
                return FromDER(bio);
            }
        }

        /// <summary>The certificate as PEM text (ASCII bytes), as X509Certificate2's constructor takes it.</summary>
        public byte[] PEM
        {
            get
            {
                using (var bio = BIO.MemoryBuffer())
                {
                    Native.ExpectSuccess(Native.PEM_write_bio_X509(bio.Handle, this.ptr));
                    return bio.ReadBytes((int)bio.NumberWritten).Array;
                }
            }
        }

        protected override void OnDispose()
        {
            this.PrivateKey?.Dispose();
            Native.X509_free(this.ptr);
        }
    }
}
