/*
 * Signs a fixed byte string as CMS with a certificate issued by a temporary openssl CA, then
 * checks what survives a DER round trip. Signer makes the CA named ca, issues a signer certificate
 * and loads its PKCS#12 file with the shared Pin. The OpenSSLTestPki instance must outlive its
 * use, because disposing it deletes its folder. The damage tests flip a single bit in the DER and
 * expect verification or extraction to fail.
 */
using System.IO;
using System.Linq;
using System.Text;
using OpenSSL.Core;
using OpenSSL.X509;
using Xunit;

namespace Tests
{
    public class OpenSSLX509Tests
    {
        /// <summary>
        /// A CRLF, a NUL byte and trailing text make the byte-exact comparison of the extracted
        /// content a real test.
        /// </summary>
        private static readonly byte[] Data = Encoding.UTF8.GetBytes("signed content\r\n\0binary");

        private static X509Certificate Signer(OpenSSLTestPki pki)
        {
            pki.MakeCa("ca");
            using (var bio = BIO.File(pki.Issue("ca", "signer"), "rb"))
            {
                return X509Certificate.FromPKCS12(bio, OpenSSLTestPki.Pin);
            }
        }

        [Fact]
        public void AttachedSignatureSurvivesDerRoundTripAndGivesContentBack()
        {
            using (var pki = new OpenSSLTestPki())
            using (var signer = Signer(pki))
            using (var signed = CMS_ContentInfo.Sign(signer, new BIO(Data), true))
            using (var der = signed.ToDER())
            using (var cms = CMS_ContentInfo.FromDER(der))
            {
                Assert.False(cms.isDetached());
                // null is passed because attached content needs no external data.
                Assert.True(cms.VerifySign(null));
                Assert.Equal(Data, cms.ExtractData());
                var certificates = cms.getCertificates();
                // Exactly one certificate is embedded, and it is the signer's.
                Assert.Equal(1, certificates.Count);
                Assert.Equal(signer.PEM, certificates.Single().PEM);
            }
        }

        [Fact]
        public void DetachedSignatureVerifiesOnlyItsContent()
        {
            using (var pki = new OpenSSLTestPki())
            using (var signer = Signer(pki))
            using (var signed = CMS_ContentInfo.Sign(signer, new BIO(Data), false))
            using (var cms = CMS_ContentInfo.FromDER(signed.ToDER()))
            {
                Assert.True(cms.isDetached());
                // A detached signature has nothing to extract, so its content must be supplied to
                // verify it.
                Assert.Null(cms.ExtractData());
                Assert.True(cms.VerifySign(new BIO(Data)));
                Assert.False(cms.VerifySign(new BIO(Encoding.UTF8.GetBytes("other content"))));
            }
        }

        private static byte[] AttachedDer(X509Certificate signer)
        {
            using (var signed = CMS_ContentInfo.Sign(signer, new BIO(Data), true))
            using (var der = signed.ToDER())
            {
                // Reads back as many bytes as were written into the DER BIO.
                return der.ReadBytes((int)der.NumberWritten).Array;
            }
        }

        [Fact]
        public void DamagedSignatureValueDoesNotVerify()
        {
            using (var pki = new OpenSSLTestPki())
            using (var signer = Signer(pki))
            {
                var der = AttachedDer(signer);
                der[der.Length - 1] ^= 1; // the DER ends with the signer's signature value
                using (var cms = CMS_ContentInfo.FromDER(new BIO(der)))
                {
                    Assert.False(cms.VerifySign(null));
                }
            }
        }

        [Fact]
        public void DamagedContentIsNotExtracted()
        {
            using (var pki = new OpenSSLTestPki())
            using (var signer = Signer(pki))
            {
                var der = AttachedDer(signer);
                // Finds the first offset where Data appears inside the DER and flips the low bit
                // of its first byte, which leaves the structure parseable; extraction is then
                // expected to throw instead of returning the altered content.
                der[Enumerable.Range(0, der.Length).First(i => der.Skip(i).Take(Data.Length).SequenceEqual(Data))] ^= 1;
                using (var cms = CMS_ContentInfo.FromDER(new BIO(der)))
                {
                    Assert.Throws<OpenSslException>(() => cms.ExtractData());
                }
            }
        }

        [Fact]
        public void DamagedDerIsRefused()
        {
            // 0x30 0x03 announces a DER SEQUENCE of 3 bytes, but only one byte follows, so parsing
            // must fail.
            Assert.Throws<OpenSslException>(() => CMS_ContentInfo.FromDER(new BIO(new byte[] { 0x30, 0x03, 0x01 })));
        }
    }
}
