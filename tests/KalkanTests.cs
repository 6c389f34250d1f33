/*
 * Tests provider "Kalkan", which signs XML with a .p12 key from a PKI folder and checks
 * certificates against a CA store folder, and its use through CryptoCoreImplementation. Separate
 * CryptoCoreTestPki instances act as separate CAs, so own and foreign signatures, a CRL and
 * missing CRL data can be checked against one provider.
 */
using System;
using System.IO;
using System.Text;
using com.aldalin.brasalor.CryptoCore.Core;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Principal;
using com.aldalin.brasalor.CryptoCore.Providers;
using Xunit;

namespace Tests
{
    public class KalkanTests
    {
        private const string Xml = "<?xml version=\"1.0\"?><a><b>1</b></a>";

        /// <summary>Provider "Kalkan" with the key container key.p12 of the PKI and the PKI's CA as the only root.</summary>
        private static CryptoProvider Kalkan(CryptoCoreTestPki pki, string key)
        {
            // Writes the PKI's own CA as the only root in its CA store, so each provider built
            // here trusts just the CA that issued its key.
            var caStore = Path.Combine(pki.Dir, "ca");
            Directory.CreateDirectory(caStore);
            File.WriteAllBytes(Path.Combine(caStore, "root.cer"), pki.Ca.GetEncoded());
            return (CryptoProvider)new CryptoProvider().Init(new CryptoParameters
            {
                Provider = "Kalkan", KeystorePath = pki.Dir, DefaultKeyUID = key + ".p12", DefaultPIN = CryptoCoreTestPki.Pin,
                CAStorePath = caStore, UseCSPToSignData = true, UseCSPToVerifyData = true
            });
        }

        [Fact]
        public void KalkanSignsVerifiesAndChecksCertificatesByCrl()
        {
            using (var pki = new CryptoCoreTestPki("Kalkan CA"))
            using (var other = new CryptoCoreTestPki("Other CA"))
            using (var unreachable = new CryptoCoreTestPki("Unreachable CA"))
            {
                var certificate = pki.Issue("signer");
                var provider = Kalkan(pki, "signer");
                var signed = provider.SignXml(Xml);
                Assert.True(provider.VerifyXml(signed));
                Assert.False(provider.VerifyXml(signed.Replace("<b>1</b>", "<b>2</b>")));
                Assert.Equal(certificate, provider.ExportDefaultCertificate());
                Assert.True(provider.VerifyCertificate(certificate, DateTime.Now).CertificateValid);
                // SignData and VerifyData are unsupported by this provider even with both CSP
                // flags set.
                Assert.Throws<NotSupportedException>(() => provider.SignData("text"));
                Assert.Throws<NotSupportedException>(() => provider.VerifyData("", "text", certificate));

                var stranger = other.Issue("stranger");
                // A document signed by a key from another CA must be rejected by this provider.
                Assert.False(provider.VerifyXml(Kalkan(other, "stranger").SignXml(Xml)));
                // Once the other CA's CRL data is built from the stranger's certificate, checking
                // that certificate gives code 50.
                other.CrlData = other.Crl(stranger);
                Assert.Equal(50, provider.VerifyCertificate(stranger, DateTime.Now).ErrorCode);

                // With no CRL data for its CA, the check must fail with a message rather than
                // throw.
                unreachable.CrlData = null;
                var result = provider.VerifyCertificate(unreachable.Issue("lost"), DateTime.Now);
                Assert.False(result.CertificateValid);
                Assert.NotEmpty(result.Message);

                // This changes provider.Parameters in place. Init without a CA store path must
                // then throw, with a message about root certificates.
                provider.Parameters.CAStorePath = null;
                Assert.Contains("корневых сертификатов", Assert.Throws<Exception>(() => new CryptoProvider().Init(provider.Parameters)).Message);
            }
        }

        [Fact]
        public void CryptoCoreCreatesAndChecksEDocumentWithKalkan()
        {
            using (var pki = new CryptoCoreTestPki("Kalkan CA " + Guid.NewGuid()))
            using (pki.TrustCa())
            {
                pki.Issue("signer");
                var core = new CryptoCoreImplementation(Kalkan(pki, "signer"));
                var document = core.CreateEDocument(Encoding.UTF8.GetBytes("report"), "report.txt");
                Assert.Equal(StatusCodes.OK, core.CheckEDocument(document, new int[0]).Status);
                // Renaming the file breaks the signed content, so the first message code becomes
                // 11.
                Assert.Equal(11, core.CheckEDocument(document.Replace("<Name>report</Name>", "<Name>other</Name>"), new int[0]).MessageCodes[0]);
            }
        }
    }
}
