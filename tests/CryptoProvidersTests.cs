/*
 * Exercises the providers chosen by CryptoParameters.Provider: "VipNet" set up from a parameter
 * string, "KalkanJCE" through the Java bridge, "VipNetJCE", "DosTekCloud" against a local service,
 * and the installation checks. Each test issues its keys in a CryptoCoreTestPki folder and points
 * the provider at that folder, partly through VIPNET_CSP_CONTAINERS. That variable is process-wide
 * and stays set after a test ends. SignsAndVerifies is the shared sign-and-verify round trip run
 * on a configured provider. SignedWithOwnKey yields a document whose signature holds only for the
 * key embedded in it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using com.aldalin.brasalor.Commons.Validation.Exceptions;
using com.aldalin.brasalor.CryptoCore.Core;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Principal;
using com.aldalin.brasalor.CryptoCore.Principal.JCE;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet;
using com.aldalin.brasalor.CryptoCore.Providers;
using DosTekCloud;
using net.sf.jni4net;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The JCE providers (Java provider through the jni4net stand-in), VipNet (CryptoAPI stand-in) and DosTekCloud
    /// (cloud signing stand-in).
    /// </summary>
    public class CryptoProvidersTests
    {
        /// <summary>
        /// The tamper checks change this document by replacing &lt;b&gt;1&lt;/b&gt; with
        /// &lt;b&gt;2&lt;/b&gt;.
        /// </summary>
        private const string Xml = "<?xml version=\"1.0\"?><a><b>1</b></a>";

        /// <summary>
        /// Builds JCE parameters that read key + ".p12" from the PKI folder, with the Java class
        /// path in its java subfolder. Each call returns a new object, so the bridge-object asserts
        /// show that instances are matched by parameter values rather than by reference.
        /// </summary>
        private static CryptoParameters Jce(CryptoCoreTestPki pki, string key) => new CryptoParameters
        {
            Provider = "KalkanJCE", KeystorePath = pki.Dir, DefaultKeyUID = key + ".p12", DefaultPIN = CryptoCoreTestPki.Pin,
            JarsClassPath = Path.Combine(pki.Dir, "java"), JvmOptions = "-Xmx128m", UseCSPToSignData = true, UseCSPToVerifyData = true
        };

        /// <summary>Signs the XML and a text, verifies both and their changed forms; returns the signed XML.</summary>
        internal static string SignsAndVerifies(ICryptoProvider provider, X509Certificate2 certificate)
        {
            var signed = provider.SignXml(Xml);
            Assert.True(provider.VerifyXml(signed));
            // The altered copy keeps the original signature but not the content it covers, so
            // VerifyXml must reject it.
            Assert.False(provider.VerifyXml(signed.Replace("<b>1</b>", "<b>2</b>")));
            var signature = provider.SignData("text");
            Assert.True(provider.VerifyData(signature, "text", certificate));
            Assert.False(provider.VerifyData(signature, "other", certificate));
            // The exported certificate must equal the one issued for the key, which ties the
            // successful verifications above to that key.
            Assert.Equal(certificate, provider.ExportDefaultCertificate());
            return signed;
        }

        /// <summary>The XML signed by a new key of its own that only its KeyInfo holds (no certificate).</summary>
        internal static string SignedWithOwnKey()
        {
            var document = new XmlDocument();
            document.LoadXml(Xml);
            // The key is generated here and published only as an RSAKeyValue in KeyInfo. The
            // signature is valid for that key, but no certificate links the key to the PKI, so a
            // provider checking against its own key must reject it.
            var key = RSA.Create();
            var signedXml = new SignedXml(document) { SigningKey = key, KeyInfo = new KeyInfo() };
            signedXml.KeyInfo.AddClause(new RSAKeyValue(key));
            // Uri "" references the whole document, and the enveloped transform leaves the
            // Signature element out of the digest. Appending the signature afterwards therefore
            // keeps it valid.
            var reference = new Reference { Uri = "" };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            // ImportNode is needed because the element returned by GetXml belongs to another
            // XmlDocument.
            document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            return document.OuterXml;
        }

        /// <summary>Provider "VipNet" as a web application sets it up, on the containers of the PKI's folder.</summary>
        private static ICryptoProvider VipNet(CryptoCoreTestPki pki, string pin = CryptoCoreTestPki.Pin)
        {
            // Points VipNet at the PKI folder for the whole process; the variable stays set after
            // this call returns.
            Environment.SetEnvironmentVariable("VIPNET_CSP_CONTAINERS", pki.Dir);
            // Missing settings take CryptoProviderParametersProvider's defaults before the string
            // is parsed. pin defaults to the PKI's PIN so that a test can pass a wrong one.
            return new CryptoProvider().Init(new CryptoParametersBuilder().UseDefaultValuesIfNecessary(new CryptoProviderParametersProvider().GetDefaultValues())
                .Build("Provider=VipNet;StoreLocation=CurrentUser;Container=signer;DefaultPIN=" + pin));
        }

        [Fact]
        public void VipNetProviderSignsAndVerifiesThroughTheCryptoApi()
        {
            using (var pki = new CryptoCoreTestPki())
            {
                var certificate = pki.Issue("signer");
                var provider = VipNet(pki);
                var signed = SignsAndVerifies(provider, certificate);
                Assert.False(provider.VerifyXml(SignedWithOwnKey()));
                // The signed XML must name these signature and digest algorithm URIs.
                Assert.Contains("Algorithm=\"http://www.w3.org/2001/04/xmldsig-more#gostr34102001-gostr3411\"", signed);
                Assert.Contains("Algorithm=\"http://www.w3.org/2001/04/xmldsig-more#gostr3411\"", signed);
                // A wrong PIN must raise a Win32Exception carrying this native error code, whether
                // it is thrown by Init or by SignData.
                Assert.Equal(unchecked((int)0x8010006B), Assert.Throws<Win32Exception>(() => VipNet(pki, "wrong").SignData("text")).NativeErrorCode);
            }
        }

        [Fact]
        public void VipNetProviderCreatesAndChecksEDocuments()
        {
            using (var pki = new CryptoCoreTestPki())
            {
                pki.Issue("signer");
                var core = new CryptoCoreImplementation(VipNet(pki));
                var eDocument = core.CreateEDocument(Encoding.UTF8.GetBytes("report"), "report.txt");
                Assert.Equal(StatusCodes.OK, core.CheckEDocument(eDocument, new int[0]).SignatureValid.Status);
                // Renaming the file inside the signed document must make SignatureValid fail, so
                // Name is covered by the signature.
                Assert.Equal(StatusCodes.FAILED, core.CheckEDocument(eDocument.Replace("<Name>report</Name>", "<Name>other</Name>"), new int[0]).SignatureValid.Status);
            }
        }

        [Fact]
        public void JceProviderStartsTheBridgeOnceAndSignsThroughOneJavaObjectPerKeySet()
        {
            using (var pki = new CryptoCoreTestPki())
            {
                var certificate = pki.Issue("signer");
                // A second key, valid from 20 to 10 days ago. It shows that another key set gets
                // its own bridge object, and later it is checked for the expiry code.
                var expired = pki.Issue("expired", notBefore: DateTime.UtcNow.AddDays(-20), notAfter: DateTime.UtcNow.AddDays(-10));
                // The empty jar only has to exist; the asserts below check only that its path
                // reaches the bridge's class path.
                Directory.CreateDirectory(Path.Combine(pki.Dir, "java", "Kalkan"));
                File.WriteAllText(Path.Combine(pki.Dir, "java", "Kalkan", "provider.jar"), "");

                var provider = (CryptoProvider)new CryptoProvider().Init(Jce(pki, "signer"));
                var setup = Bridge.Setup;
                // Init must have started the bridge with the jar found under JarsClassPath and
                // with JvmOptions as a one-element list.
                Assert.True(BridgeManager.IsInitialized);
                Assert.Contains(Path.Combine(pki.Dir, "java", "Kalkan", "provider.jar"), setup.JarsClassPath);
                Assert.Equal(new[] { "-Xmx128m" }, setup.JVMOptions);
                // A second Init with a different key must reuse the same Setup, so the bridge
                // starts only once in the process.
                new CryptoProvider().Init(Jce(pki, "expired"));
                Assert.Same(setup, Bridge.Setup);
                // Equal parameter values give the same bridge object even from separate
                // CryptoParameters instances; a different key gives a different object.
                Assert.Same(BridgeObjectManager.GetInstance(Jce(pki, "signer")), BridgeObjectManager.GetInstance(Jce(pki, "signer")));
                Assert.NotSame(BridgeObjectManager.GetInstance(Jce(pki, "signer")), BridgeObjectManager.GetInstance(Jce(pki, "expired")));

                SignsAndVerifies(provider, certificate);
                Assert.True(provider.CheckPassword(CryptoCoreTestPki.Pin));
                Assert.False(provider.CheckPassword("wrong"));
                // Before the test CA is trusted, the issued certificate is refused with code 20.
                Assert.Equal(20, provider.VerifyCertificate(certificate, DateTime.Now).ErrorCode);
                // The value TrustCa returns is disposed at the end of this block, which scopes the
                // trust to the two checks inside it.
                using (pki.TrustCa())
                {
                    Assert.True(provider.VerifyCertificate(certificate, DateTime.Now).CertificateValid);
                    // Even with the CA trusted, the expired certificate gets code 40, not 20.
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
                // Jce sets no Container, so Init under provider "VipNetJCE" must fail, with a
                // message about the key container identifier.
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
                var parameters = new CryptoParameters { Provider = "DosTekCloud", DefaultINN = "123456789012", DefaultPIN = CryptoCoreTestPki.Pin, UseCSPToSignData = true, UseCSPToVerifyData = true, Container = "123456789012" };
                Environment.SetEnvironmentVariable("VIPNET_CSP_CONTAINERS", pki.Dir);
                // Every setting except CryptoServiceUrl is present, and Init must reject the set
                // with a ValidationException.
                Assert.Throws<ValidationException>(() => new CryptoProvider().Init(parameters));

                parameters.CryptoServiceUrl = service.Url;
                var provider = new CryptoProvider().Init(parameters);
                // The service signs with the certificate's RSA key: the decoded signature verifies
                // directly as PKCS#1 v1.5 over SHA-256 of the UTF-8 text.
                var signature = Convert.FromBase64String(provider.SignData("text"));
                Assert.True(certificate.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes("text"), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                SignsAndVerifies(provider, certificate);

                // parameters is mutated in place, so the unknown-INN case below also keeps the
                // wrong PIN, and its "no key" message must still be the one reported.
                parameters.DefaultPIN = "wrong";
                Assert.Contains("wrong PIN", Assert.Throws<CryptographicException>(() => new CryptoProvider().Init(parameters).SignData("text")).Message);
                parameters.DefaultINN = "999999999999";
                Assert.Contains("no key", Assert.Throws<CryptographicException>(() => new CryptoProvider().Init(parameters).SignData("text")).Message);
            }
        }

        [Fact]
        public void InstallationChecksAnswerFromWhatThisMachineHas()
        {
            // The check must fail with the machine's own JAVA_HOME, so the test expects no
            // matching Java installed there.
            Assert.False(new JCEProviderInstallation().CheckInstallation("1.7"));
            var javaHome = Environment.GetEnvironmentVariable("JAVA_HOME");
            // An empty Java.exe in a throwaway folder is not a working JVM, so the check must
            // still fail while JAVA_HOME points at it.
            var jvm = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jvm-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(jvm, @"bin\Java.exe"), "");
            Environment.SetEnvironmentVariable("JAVA_HOME", jvm);
            try
            {
                Assert.False(new JCEProviderInstallation().CheckInstallation("1.7"));
            }
            finally
            {
                // Restores JAVA_HOME and removes the folder even when the assert throws.
                Environment.SetEnvironmentVariable("JAVA_HOME", javaHome);
                Directory.Delete(jvm, true);
            }
            using (var pki = new CryptoCoreTestPki())
            {
                // Containers are issued as second and then first. The version check must pass for
                // 3.0 but not for 5.0, and GetContainers must list the containers as first,
                // second.
                pki.Issue("second");
                pki.Issue("first");
                Environment.SetEnvironmentVariable("VIPNET_CSP_CONTAINERS", pki.Dir);
                Assert.True(new VipNetProviderInstallation().CheckInstallation("3.0"));
                Assert.False(new VipNetProviderInstallation().CheckInstallation("5.0"));
                Assert.Equal(new[] { "first", "second" }, new VipNetNativeCryptoServiceProvider(false).GetContainers());
            }
        }
    }
}
