/*
 * Checks CryptoCore's helper classes one by one: GOST algorithm detection, parsing of a validation
 * log into message codes, root certificate file lookup, content types and document names,
 * certificate extensions, CRL download and revocation checking, the CRL file store, and the
 * string, AES and licence encryptors. Download and revocation cases run against a
 * CryptoCoreTestPki, whose local HTTP server serves whatever CRL bytes the test puts in CrlData.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using com.aldalin.brasalor.Commons.Validation.Exceptions;
using com.aldalin.brasalor.CryptoCore.AES;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.EDocument.Factories;
using com.aldalin.brasalor.CryptoCore.Helpers;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using com.aldalin.brasalor.CryptoCore.License;
using com.aldalin.brasalor.CryptoCore.StringEncryptors;
using Org.BouncyCastle.Security;
using Xunit;

namespace Tests
{
    public class CryptoCoreHelpersTests
    {
        [Fact]
        public void GostDetectionAndIolaComLogParsing()
        {
            Assert.True(GostAlgorithms.IsGostAlgorithm(new Oid("1.2.643.2.2.3")));
            Assert.False(GostAlgorithms.IsGostAlgorithm(new Oid("1.2.840.113549.1.1.11")));

            var parser = new ValidateDocExecutionLogParser();
            // The FAILED chain line gives issuer code 20 with status WARNING, the ERROR crl line
            // gives revocation code 50, and the OK time line leaves expiration at 0.
            parser.Parse("check certificate and time - OK\r\nbuild certificates chain - FAILED\r\nseek checking certificate in crl data - ERROR\r\n");
            Assert.True(parser.GetExecutionLogParsed());
            Assert.Equal(new[] { 20, 50, 0 }, new[] { parser.GetIssuerValid().MessageCode, parser.GetRevocationValid().MessageCode, parser.GetExpirationValid().MessageCode });
            Assert.Equal("WARNING", parser.GetIssuerValid().Status);
            // A second Parse replaces the earlier results: the chain now passes, giving 0, and a
            // FAILED full-CRL chain gives revocation code 51 instead of 50.
            parser.Parse("build certificates chain - OK\r\nbuild certificates chain for full crl - FAILED\r\n");
            Assert.Equal(new[] { 0, 51 }, new[] { parser.GetIssuerValid().MessageCode, parser.GetRevocationValid().MessageCode });
        }

        [Fact]
        public void FilesAndContentTypes()
        {
            var folder = Path.Combine(Path.GetTempPath(), "roots-" + Guid.NewGuid().ToString("N"));
            // A missing folder gives DirectoryNotFoundException, a folder with no certificate file
            // gives FileNotFoundException, and only .cer files are returned.
            Assert.Throws<DirectoryNotFoundException>(() => RootCertificateHelper.GetPaths(folder));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.Throws<FileNotFoundException>(() => RootCertificateHelper.GetPaths(folder));
                File.WriteAllText(Path.Combine(folder, "ca.cer"), "");
                File.WriteAllText(Path.Combine(folder, "ca.txt"), "");
                Assert.Equal(new[] { "ca.cer" }, RootCertificateHelper.GetPaths(folder).Select(Path.GetFileName));
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            // The content type is built from the extension alone, and the document name is the
            // file name without its extension, Cyrillic kept.
            Assert.Equal("[.pdf]", new ContentTypeProvider().GetForFileName("a/b/report.pdf"));
            Assert.Equal(new[] { "Test", "Отчёт" }, new[] { "Test.pdf", "Отчёт.pdf" }.Select(name => new EDocumentPrototypeFactory().Create(new byte[0], name).Name));
        }

        [Fact]
        public void CertificatesRevocationListsAndDownloads()
        {
            using (var pki = new CryptoCoreTestPki())
            {
                var good = pki.Issue("good");
                var revoked = pki.Issue("revoked");
                Assert.Equal("DigitalSignature|NonRepudiation", good.GetKeyUsage());
                Assert.False(good.IsGostSignatureAlgorithm());
                // Issue writes the server's CRL address into each certificate as its only
                // distribution point.
                Assert.Equal(new[] { pki.CrlUrl }, DotNetUtilities.FromX509Certificate(good).GetCrlDistributionPoints().Select(x => x.Trim()));

                pki.CrlData = pki.Crl(revoked);
                // An unknown path gets 404 from the server, which yields false and an empty array
                // rather than an exception.
                Assert.True(FileDownloader.CheckUrl(pki.CrlUrl));
                Assert.False(FileDownloader.CheckUrl(pki.CrlUrl + ".missing"));
                Assert.Empty(FileDownloader.DownloadFile(pki.CrlUrl + ".missing"));
                Assert.Equal(pki.CrlData, FileDownloader.DownloadFile(pki.CrlUrl));

                Assert.Equal(X509ChainStatusFlags.Revoked, new RevocationHelper(revoked, pki.CaCertificate).CheckCertificateRevocation());
                Assert.Equal(X509ChainStatusFlags.NoError, new RevocationHelper(good, pki.CaCertificate).CheckCertificateRevocation());
                // The CA certificate has no distribution point, so its status cannot be learned
                // and comes out unknown.
                Assert.Equal(X509ChainStatusFlags.RevocationStatusUnknown, new RevocationHelper(pki.CaCertificate, pki.CaCertificate).CheckCertificateRevocation());
                // NextUpdate is set only after the constructor, so the CRL made on the next lines
                // is already out of date while the first one was not.
                using (var other = new CryptoCoreTestPki { NextUpdate = DateTime.UtcNow.AddMinutes(-1) })
                {
                    var stranger = other.Issue("stranger");
                    other.CrlData = other.Crl(stranger);
                    new RevocationHelper(stranger, other.CaCertificate).CheckCertificateRevocation();
                    // With no CrlData the server answers 404, so no CRL can be had.
                    other.CrlData = null;
                    Assert.Equal(X509ChainStatusFlags.RevocationStatusUnknown, new RevocationHelper(stranger, other.CaCertificate).CheckCertificateRevocation());
                    // Both CAs are named Test CA, but this CRL is signed with the first CA's key,
                    // so it does not settle the second CA's certificate.
                    other.CrlData = pki.Crl();
                    Assert.Equal(X509ChainStatusFlags.RevocationStatusUnknown, new RevocationHelper(stranger, other.CaCertificate).CheckCertificateRevocation());
                }

                // The checks above are expected to have stored the downloaded CRL under a path
                // derived from its URL; serving an empty CRL later changes neither the path nor
                // the file, which keeps the length of the CRL with the revoked entry.
                var path = CertificateRevocationListStore.GetCrlFilePath(pki.CrlUrl);
                pki.CrlData = pki.Crl();
                Assert.Equal(path, CertificateRevocationListStore.GetCrlFilePath(pki.CrlUrl));
                Assert.Equal(pki.Crl(revoked).Length, File.ReadAllBytes(path).Length);
            }
        }

        [Fact]
        public void EncryptorsRoundTripAndDamagedLicenceIsRefused()
        {
            const string text = "Пароль: p@ss ü";
            var encrypted = StringEncryptor.EncryptString(text);
            Assert.NotEqual(text, encrypted);
            Assert.Equal(text, StringEncryptor.DecryptString(encrypted));

            // 17 bytes is one byte over a 16-byte AES block and Take(16) is exactly one block, so
            // both padding cases must round-trip.
            var data = Encoding.UTF8.GetBytes("0123456789abcdef!");
            var encoder = new AESDataEncoder();
            Assert.Equal(data, encoder.Decode(encoder.Encode(data)));
            Assert.Equal(data.Take(16), encoder.Decode(encoder.Encode(data.Take(16).ToArray())));

            var refused = Assert.Throws<ValidationException>(() => new LicenseDecryptor().Decrypt(new byte[] { 1, 2, 3 }));
            // The expected message says, in Russian, that the licence file is damaged.
            Assert.Equal("Файл лицензии поврежден", refused.Message);
        }
    }
}
