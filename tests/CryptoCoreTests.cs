/*
 * Tests the CryptoCore provider and facade end to end against a CryptoCoreTestPki: parameter
 * parsing and serialization, signing and verification with the OpenSSL provider, chain and
 * revocation checks, electronic document creation and checking, key creation and verification, and
 * the XML and JSON request validators with their error codes. OpenSsl builds a provider whose
 * keystore is the PKI's folder and whose default key is one of the containers Issue wrote. Tests
 * needing a valid chain run inside TrustCa, so the CA is trusted only while they run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Validation.Exceptions;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.Core;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Keys;
using com.aldalin.brasalor.CryptoCore.Principal;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters;
using com.aldalin.brasalor.CryptoCore.Providers;
using com.aldalin.brasalor.CryptoCore.Validators;
using com.aldalin.brasalor.CryptoCore.XmlContainers;
using Org.BouncyCastle.Asn1.X509;
using Xunit;

namespace Tests
{
    public class CryptoCoreTests
    {
        private const string Xml = "<?xml version=\"1.0\"?><a><b>1</b></a>";
        /// <summary>
        /// Signing time format the checks read: day, month, year, time with milliseconds after a
        /// comma, then a GMT offset.
        /// </summary>
        private const string TimeFormat = "dd.MM.yyyy HH:mm:ss,fff 'GMT'zzz";

        /// <summary>
        /// The default key is the file name.p12 that Issue wrote; useCsp false turns the CSP off
        /// for both signing and verifying.
        /// </summary>
        private static CryptoProvider OpenSsl(CryptoCoreTestPki pki, string key, bool useCsp = true)
        {
            return (CryptoProvider)new CryptoProvider().Init(new CryptoParameters
            {
                Provider = "OpenSSL", KeystorePath = pki.Dir, DefaultKeyUID = key + ".p12", DefaultPIN = CryptoCoreTestPki.Pin,
                UseCSPToSignData = useCsp, UseCSPToVerifyData = useCsp
            });
        }

        private class Settings : CryptoParametersProvider
        {
            /// <summary>
            /// ConvertBaseDirectory replaces ${basedir} with /srv, so KeystorePath comes out as
            /// /srv/keys; values the string lacks, such as JvmOptions, come from the defaults.
            /// </summary>
            public override string GetCrytoParametersString() => "Provider=OpenSSL;KeystorePath=${basedir}/keys;DefaultPIN=";
            public override Dictionary<string, object> GetDefaultValues() => new CryptoProviderParametersProvider().GetDefaultValues();
            public override string ConvertBaseDirectory(string value) => value.Replace("${basedir}", "/srv");
        }

        private class Codes : IAcceptableMessageCodesProvider
        {
            /// <summary>
            /// No code is acceptable, so any nonzero code fails validation.
            /// </summary>
            public int[] GetAcceptableCodes() => new int[0];
        }

        /// <summary>
        /// Gives 0 when validation passes, else the ValidationException's code; other exceptions
        /// are not caught.
        /// </summary>
        private static int CodeOf(Action validation)
        {
            try { validation(); return 0; }
            catch (ValidationException e) { return e.Code; }
        }

        [Fact]
        public void SettingsComeFromTextAndDefaultsAndSerializeBack()
        {
            var parameters = new Settings().GetCryptoParameters();
            Assert.Equal("OpenSSL", parameters.Provider);
            Assert.Equal("/srv/keys", parameters.KeystorePath);
            Assert.Equal("", parameters.DefaultPIN);
            Assert.Equal("-Xmx128m", parameters.JvmOptions);
            Assert.True(parameters.UseCSPToSignData);
            Assert.False(parameters.UseNCALayer);
            // A pair without an = sign cannot be split, so Build throws FormatException.
            Assert.Throws<FormatException>(() => new CryptoParametersBuilder().Build("Provider=OpenSSL;Container"));

            parameters.UseCSPToVerifyData = false;
            parameters.Container = "c1";
            // Serialize followed by Build must give back each field, including the two changed
            // just before.
            var back = new CryptoParametersBuilder().Build(new CryptoParametersSerializer().Serialize(parameters));
            Assert.Equal(new object[] { "OpenSSL", "/srv/keys", "", false, true, "c1" },
                new object[] { back.Provider, back.KeystorePath, back.DefaultPIN, back.UseCSPToVerifyData, back.UseCSPToSignData, back.Container });
        }

        [Fact]
        public void OpenSslProviderSignsVerifiesAndChecksItsKey()
        {
            using (var pki = new CryptoCoreTestPki())
            {
                var certificate = pki.Issue("signer");
                // Its validity ended ten days ago.
                var expired = pki.Issue("expired", notBefore: DateTime.UtcNow.AddDays(-20), notAfter: DateTime.UtcNow.AddDays(-10));
                var revoked = pki.Issue("revoked");
                pki.CrlData = pki.Crl(revoked);
                var provider = OpenSsl(pki, "signer");
                var signed = CryptoProvidersTests.SignsAndVerifies(provider, certificate);
                Assert.False(provider.VerifyXml(CryptoProvidersTests.SignedWithOwnKey()));
                Assert.True(provider.CheckPassword(CryptoCoreTestPki.Pin));
                Assert.False(provider.CheckPassword("wrong"));
                // Before TrustCa the CA is no trusted root, so the chain cannot be verified.
                Assert.Equal(CertificationChainValidationResult.CertificateIsNotVerified, provider.VerifyCertificate(certificate, DateTime.Now).ErrorCode);
                using (pki.TrustCa())
                {
                    Assert.True(provider.VerifyCertificate(certificate, DateTime.Now).CertificateValid);
                    Assert.False(provider.VerifyCertificate(expired, DateTime.Now).CertificateValid);
                    // This certificate is listed in the CRL the server now serves.
                    Assert.Equal(MessageCodesRepository.CertificateRevocated, provider.VerifyCertificate(revoked, DateTime.Now).ErrorCode);
                }

                using (var tool = new OpenSSLTestPki())
                {
                    tool.MakeCa("ca");
                    tool.Issue("ca", "made-by-openssl");
                    var made = OpenSsl(pki, "made-by-openssl");
                    // The keystore moves to the tool's folder after Init, and the container the
                    // OpenSSL tool made there must still sign and verify.
                    made.Parameters.KeystorePath = tool.Dir;
                    Assert.True(made.VerifyXml(made.SignXml(Xml)));
                }

                var rsa = new RsaCryptoServiceProvider();
                Assert.True(rsa.VerifyXml(rsa.SignXml(Xml, certificate)));

                // No such container exists and the CSP is off, so signing gives an empty string
                // and no certificate is exported, yet the earlier signature still verifies.
                var off = OpenSsl(pki, "no-such-key", false);
                Assert.Equal("", off.SignXml(Xml));
                Assert.Null(off.ExportDefaultCertificate());
                Assert.True(off.VerifyXml(signed));
            }
        }

        [Fact]
        public void CryptoCoreCreatesChecksAndKeys()
        {
            using (var pki = new CryptoCoreTestPki())
            using (pki.TrustCa())
            {
                pki.Issue("signer");
                pki.Issue("expired", notBefore: DateTime.UtcNow.AddDays(-20), notAfter: DateTime.UtcNow.AddDays(-10));
                pki.Issue("nousage", KeyUsage.KeyEncipherment);
                // The CRL listing this certificate is served before any document is checked.
                pki.CrlData = pki.Crl(pki.Issue("revoked"));
                Func<string, string> create = key => new CryptoCoreImplementation(OpenSsl(pki, key)).CreateEDocument(Encoding.UTF8.GetBytes("report"), "report.txt");
                var core = new CryptoCoreImplementation(OpenSsl(pki, "signer"));
                var none = new int[0];

                var good = create("signer");
                Assert.Contains("<Content><Type>[.txt]</Type><Data>" + Convert.ToBase64String(Encoding.UTF8.GetBytes("report")) + "</Data>", good);
                Assert.Equal(StatusCodes.OK, core.CheckEDocument(good, none).Status);
                var tampered = good.Replace("<Name>report</Name>", "<Name>other</Name>");
                // Each check yields five codes: changing the signed Name puts 11 first, the
                // expired key 40 fourth, the KeyEncipherment-only key 31 third and the revoked key
                // 50 fifth.
                Assert.Equal(new[] { 11, 0, 0, 0, 0 }, core.CheckEDocument(tampered, none).MessageCodes);
                Assert.Equal(new[] { 0, 0, 0, 40, 0 }, core.CheckEDocument(create("expired"), none).MessageCodes);
                Assert.Equal(new[] { 0, 0, 31, 0, 0 }, core.CheckEDocument(create("nousage"), none).MessageCodes);
                Assert.Equal(new[] { 0, 0, 0, 0, 50 }, core.CheckEDocument(create("revoked"), none).MessageCodes);
                // Codes passed as acceptable no longer fail the check, so listing 50 or 11 turns
                // those documents OK.
                Assert.Equal(StatusCodes.OK, core.CheckEDocument(create("revoked"), new[] { 50 }).Status);
                Assert.Equal(StatusCodes.OK, core.CheckEDocument(tampered, new[] { 11 }).Status);

                // The JSON holds its own signing time in TimeFormat; the signature over its text
                // is checked against the exported default certificate.
                var json = "{\"SigningDateTime\":\"" + DateTimeHelper.ToStringInvariant(DateTime.Now, TimeFormat) + "\"}";
                var container = new SignedJsonDocument { OriginalJsonDocument = json, SignatureValue = core.CryptoProvider.SignData(json), SignatureCertificate = core.CryptoProvider.ExportDefaultCertificate() };
                Assert.Equal(StatusCodes.OK, core.CheckSignedContainer(container, none).Status);

                var key = core.CreateNewKey("prekey");
                Assert.Equal(KeyVerificationResult.OK, core.VerifyKey(key));
                // A 0 put in front of the key's text breaks its signature; a core whose default
                // key is another certificate reports DifferentCertificate.
                Assert.Equal(KeyVerificationResult.WrongSignature, core.VerifyKey(key.Replace("<Key>", "<Key>0")));
                Assert.Equal(KeyVerificationResult.DifferentCertificate, new CryptoCoreImplementation(OpenSsl(pki, "expired")).VerifyKey(key));

                Assert.Equal("000", core.VerifyXml(key).Code);
                var refused = core.VerifyXml(key.Replace("<Key>", "<Key>0"));
                // VerifyXml answers 000 for a valid signature and 900 with no result object for a
                // broken one, while unparsable text still gives a result object.
                Assert.Equal(new object[] { "900", null }, new[] { refused.Code, refused.ResultObject });
                Assert.NotNull(core.VerifyXml("<a").ResultObject);
            }
        }

        [Fact]
        public void RequestValidatorsReturnTheirCodes()
        {
            using (var pki = new CryptoCoreTestPki())
            using (pki.TrustCa())
            {
                pki.Issue("signer");
                var core = new CryptoCoreImplementation(OpenSsl(pki, "signer"));
                var good = core.CreateEDocument(new byte[] { 1, 2 }, "a.bin");
                Func<string, int> xml = text => CodeOf(() => new SignedXmlDocumentValidator(core, new Codes()).Validate(new EDocumentXmlDocument(text)));
                var time = "<SigningDateTime>" + DateTimeHelper.ToStringInvariant(DateTime.Now, TimeFormat) + "</SigningDateTime>";
                // Each input adds what the one before lacked: unparsable text 220, a bare element
                // 221, with the XML declaration 222, with a signing time 223, and a signed
                // document whose Name was changed 224.
                Assert.Equal(new[] { 0, 220, 221, 222, 223, 224 }, new[]
                {
                    xml(good), xml("<a"), xml("<a/>"), xml("<?xml version=\"1.0\"?><a/>"), xml("<?xml version=\"1.0\"?><a>" + time + "</a>"),
                    xml(good.Replace("<Name>a</Name>", "<Name>b</Name>"))
                });
                var html = Assert.Throws<ValidationException>(() => new SignedXmlDocumentValidator(core, new Codes()).HTMLReturnMode().Validate(new EDocumentXmlDocument(good.Replace("<Name>a</Name>", "<Name>b</Name>"))));
                // In HTML mode the message lists the checks; the expected Russian text reads
                // details, then document signature FAILED with code 11.
                Assert.Contains("<br/>Подробности: <ul><li>Подпись документа: FAILED (11)", html.Message);
                Assert.IsType<SignatureCheckingResult>(html.Result);

                var json = "{\"SigningDateTime\":\"" + DateTimeHelper.ToStringInvariant(DateTime.Now, TimeFormat) + "\"}";
                var certificate = core.CryptoProvider.ExportDefaultCertificate();
                Func<string, string, System.Security.Cryptography.X509Certificates.X509Certificate2, int> check = (original, signature, cert) =>
                    CodeOf(() => new SignedJsonDocumentValidator(core, new Codes()).Validate(new SignedJsonDocument { OriginalJsonDocument = original, SignatureValue = signature, SignatureCertificate = cert }).OnCorrectness());
                var signed = core.CryptoProvider.SignData(json);
                // Each case breaks one part of a valid request: a JSON array gives 650, an object
                // without signing time 222, no signature 940, no certificate 223, and a signature
                // over other text 751.
                Assert.Equal(new[] { 0, 650, 222, 940, 223, 751 }, new[]
                {
                    check(json, signed, certificate), check("[1]", signed, certificate), check("{}", signed, certificate), check(json, null, certificate),
                    check(json, signed, null), check(json, core.CryptoProvider.SignData("other"), certificate)
                });
            }
        }
    }
}
