using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using com.aldalin.brasalor.Commons.Validation.Exceptions;
using com.aldalin.brasalor.CryptoCore.Principal;
using com.aldalin.brasalor.CryptoCore.Principal.JCE;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet;
using com.aldalin.brasalor.CryptoCore.Providers;
using DosTekCloud;
using net.sf.jni4net;
using Xunit;

namespace Tests
{
    /// <summary>The JCE providers (Java provider through the jni4net stand-in) and DosTekCloud (cloud signing stand-in).</summary>
    public class CryptoProvidersTests
    {
        private const string Xml = "<?xml version=\"1.0\"?><a><b>1</b></a>";

        private static CryptoParameters Jce(CryptoCoreTestPki pki, string key) => new CryptoParameters
        {
            Provider = "KalkanJCE", KeystorePath = pki.Dir, DefaultKeyUID = key + ".p12", DefaultPIN = CryptoCoreTestPki.Pin,
            JarsClassPath = Path.Combine(pki.Dir, "java"), JvmOptions = "-Xmx128m", UseCSPToSignData = true, UseCSPToVerifyData = true
        };

        [Fact]
        public void JceProviderStartsTheBridgeOnceAndSignsThroughOneJavaObjectPerKeySet()
        {
            using (var pki = new CryptoCoreTestPki())
            {
                var certificate = pki.Issue("signer");
                var expired = pki.Issue("expired", notBefore: DateTime.UtcNow.AddDays(-20), notAfter: DateTime.UtcNow.AddDays(-10));
                Directory.CreateDirectory(Path.Combine(pki.Dir, "java", "Kalkan"));
                File.WriteAllText(Path.Combine(pki.Dir, "java", "Kalkan", "provider.jar"), "");

                var provider = (CryptoProvider)new CryptoProvider().Init(Jce(pki, "signer"));
                var setup = Bridge.Setup;
                Assert.True(BridgeManager.IsInitialized);
                Assert.Contains(Path.Combine(pki.Dir, "java", "Kalkan", "provider.jar"), setup.JarsClassPath);
                Assert.Equal(new[] { "-Xmx128m" }, setup.JVMOptions);
                new CryptoProvider().Init(Jce(pki, "expired"));
                Assert.Same(setup, Bridge.Setup);
                Assert.Same(BridgeObjectManager.GetInstance(Jce(pki, "signer")), BridgeObjectManager.GetInstance(Jce(pki, "signer")));
                Assert.NotSame(BridgeObjectManager.GetInstance(Jce(pki, "signer")), BridgeObjectManager.GetInstance(Jce(pki, "expired")));

                var signed = provider.SignXml(Xml);
                Assert.True(provider.VerifyXml(signed));
                Assert.False(provider.VerifyXml(signed.Replace("<b>1</b>", "<b>2</b>")));
                var signature = provider.SignData("text");
                Assert.True(provider.VerifyData(signature, "text", certificate));
                Assert.False(provider.VerifyData(signature, "other", certificate));
                Assert.Equal(certificate, provider.ExportDefaultCertificate());
                Assert.True(provider.CheckPassword(CryptoCoreTestPki.Pin));
                Assert.False(provider.CheckPassword("wrong"));
                Assert.Equal(20, provider.VerifyCertificate(certificate, DateTime.Now).ErrorCode);
                using (pki.TrustCa())
                {
                    Assert.True(provider.VerifyCertificate(certificate, DateTime.Now).CertificateValid);
                    Assert.Equal(40, provider.VerifyCertificate(expired, DateTime.Now).ErrorCode);
                }
            }
        }

        [Fact]
        public void VipNetJceProviderRefusesMissingContainer()
        {
            using (var pki = new CryptoCoreTestPki())
            {
                var parameters = Jce(pki, "signer");
                parameters.Provider = "VipNetJCE";
                Assert.Contains("идентификатор ключевого контейнера", Assert.ThrowsAny<Exception>(() => new CryptoProvider().Init(parameters)).Message);
            }
        }

        [Fact]
        public void DosTekProviderRefusesMissingSettingsAndSignsThroughTheCloudService()
        {
            using (var pki = new CryptoCoreTestPki())
            using (var service = new DosTekCloudService(pki.Dir))
            {
                var certificate = pki.Issue("123456789012");
                var parameters = new CryptoParameters { Provider = "DosTekCloud", DefaultINN = "123456789012", DefaultPIN = CryptoCoreTestPki.Pin, UseCSPToSignData = true };
                Assert.Throws<ValidationException>(() => new CryptoProvider().Init(parameters));

                parameters.CryptoServiceUrl = service.Url;
                var provider = new CryptoProvider().Init(parameters);
                var signature = Convert.FromBase64String(provider.SignData("text"));
                Assert.True(certificate.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes("text"), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));

                parameters.DefaultPIN = "wrong";
                Assert.Contains("wrong PIN", Assert.Throws<CryptographicException>(() => new CryptoProvider().Init(parameters).SignData("text")).Message);
                parameters.DefaultINN = "999999999999";
                Assert.Contains("no key", Assert.Throws<CryptographicException>(() => new CryptoProvider().Init(parameters).SignData("text")).Message);
            }
        }

        [Fact]
        public void InstallationChecksFindNoWindowsProviderHere()
        {
            Assert.False(new JCEProviderInstallation().CheckInstallation("1.7"));
            Assert.Throws<DllNotFoundException>(() => new VipNetProviderInstallation().CheckInstallation("3.0"));
        }
    }
}
