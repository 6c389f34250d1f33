/*
 * Wraps a native OpenSSL CMS structure. Sign and FromDER create the structure and hand its pointer
 * to the private constructor. The other methods query that structure, verify it, extract its
 * content or re-encode it, and OnDispose frees it. The flag constants are OpenSSL CMS flag bits
 * that are combined with bitwise OR; CMS_NOVERIFY and CMS_NO_SIGNER_CERT_VERIFY share the value
 * 0x20.
 */
using OpenSSL.Core;
using System;

namespace OpenSSL.X509
{
    /// <summary>
    /// http://www.openssl.org/docs/crypto/cms.html#
    /// </summary>
    public class CMS_ContentInfo : Base
    {
        private const int CMS_TEXT = 0x1;
        private const int CMS_NOCERTS = 0x2;
        private const int CMS_NO_CONTENT_VERIFY = 0x4;
        private const int CMS_NO_ATTR_VERIFY = 0x8;
        private const int CMS_NOINTERN = 0x10;
        private const int CMS_NO_SIGNER_CERT_VERIFY = 0x20;
        private const int CMS_NOVERIFY = 0x20;
        private const int CMS_DETACHED = 0x40;
        private const int CMS_BINARY = 0x80;
        private const int CMS_NOATTR = 0x100;
        private const int CMS_NOSMIMECAP = 0x200;
        private const int CMS_NOOLDMIMETYPE = 0x400;
        private const int CMS_CRLFEOL = 0x800;
        private const int CMS_STREAM = 0x1000;
        private const int CMS_NOCRL = 0x2000;
        private const int CMS_PARTIAL = 0x4000;
        private const int CMS_REUSE_DIGEST = 0x8000;
        private const int CMS_USE_KEYID = 0x10000;
        private const int CMS_DEBUG_DECRYPT = 0x20000;

        private CMS_ContentInfo(IntPtr ptr) : base(ptr, true)
        {
            /* Intentionally left blank */
        }

        /// <summary>
        /// Signs the data in innerData with the certificate and its private key. Attached signing
        /// uses flags 0x80 and keeps the content inside the structure. Detached signing uses 0x40 |
        /// 0x80 = 0xC0 and leaves the content out. A null native result goes through
        /// Native.ExpectNonNull before it is wrapped.
        /// </summary>
        public static CMS_ContentInfo Sign(X509Certificate cert, BIO innerData, bool isAttached)
        {
            IntPtr otherCerts = IntPtr.Zero; // X509* ??
            int flags = 0;

            if (!isAttached)
            {
                flags = CMS_DETACHED | CMS_BINARY;
            }
            else
            {
                flags = CMS_BINARY;
            }

            return new CMS_ContentInfo(Native.ExpectNonNull(Native.CMS_sign(cert.Handle, cert.PrivateKey.Handle, otherCerts, innerData.Handle, flags)));
        }

        public static CMS_ContentInfo FromDER(BIO bio)
        {
            // The zero second argument makes d2i_CMS_bio allocate a new structure from the DER
            // bytes.
            IntPtr cms = Native.d2i_CMS_bio(bio.Handle, IntPtr.Zero);

            return new CMS_ContentInfo(Native.ExpectNonNull(cms));
        }

        public bool isDetached()
        {
            return 1 == Native.CMS_is_detached(ptr);
        }

        public OpenSSL.Core.Stack<X509Certificate> getCertificates()
        {
            // CMS_get1_certs returns a new stack that the caller owns, so it is wrapped with the
            // ownership argument set to true.
            IntPtr certs = Native.CMS_get1_certs(ptr);
            return new OpenSSL.Core.Stack<X509Certificate>(certs, true);
        }

        /// <summary>
        /// inData supplies detached content. If reading its Handle throws, for example when inData
        /// is null, zero is passed and the embedded content is used instead. No extra certificates
        /// and no store are given, and 0x20 skips signer certificate chain checks. The method
        /// returns true only when CMS_verify returns 1.
        /// </summary>
        public bool VerifySign(BIO inData)
        {
            IntPtr certificates = IntPtr.Zero;
            IntPtr store = IntPtr.Zero;
            IntPtr outContent = IntPtr.Zero;

            try
            {
                outContent = inData.Handle;
            }
            catch (Exception)
            {
                outContent = IntPtr.Zero;
            }

            return Native.CMS_verify(ptr, certificates, store, outContent, IntPtr.Zero, CMS_NO_SIGNER_CERT_VERIFY) == 1;
        }

        public byte[] ExtractData()
        {
            if (!isDetached())
            {
                IntPtr certificates = IntPtr.Zero;
                IntPtr store = IntPtr.Zero;
                // Set output BIO to memory buffer, so we can get
                // decoded data by reading this buffer.
                IntPtr outContent = IntPtr.Zero;
                BIO buf = OpenSSL.Core.BIO.MemoryBuffer();

                // Flags 0x8 | 0x20 = 0x28 skip the signed attribute and signer certificate checks.
                // The embedded content is then written to buf.
                Native.ExpectSuccess(Native.CMS_verify(ptr, certificates, store, outContent, buf.Handle, CMS_NO_ATTR_VERIFY | CMS_NO_SIGNER_CERT_VERIFY));

                return buf.ReadBytes((int)buf.NumberWritten).Array;
            }
            else
            {
                // A detached structure holds no content to extract.
                return null;
            }
        }

        public BIO ToDER()
        {
            BIO bio = OpenSSL.Core.BIO.MemoryBuffer();
            Native.i2d_CMS_bio(bio.Handle, ptr);

            return bio;
        }

        protected override void OnDispose()
        {
            Native.CMS_ContentInfo_free(ptr);
        }
    }
}
