// Stand-in for the jni4net proxy of the vendor Java crypto provider kz.aldalin.jce.provider.JceCryptoProvider
// (used by CryptoCore's BridgeObjectManager and JceCryptoServiceProvider). Like a jni4net proxy it is usable only after
// Bridge.CreateJVM and Bridge.RegisterAssembly, and each instance stands for a Java object of the stand-in JVM.
// The Java provider's own code is played here with .NET's crypto: init opens the PKCS#12 key container
// KeystorePath + DefaultKeyUID with DefaultPIN (read with BouncyCastle, as openssl 3 writes them), and the
// members sign and verify with its RSA key (XML: enveloped XML-DSig; data: SHA256withRSA, Base64).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using net.sf.jni4net.attributes;
using net.sf.jni4net.jni;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace kz.aldalin.jce.provider
{
    [JavaClass]
    public class JceCryptoProvider : java.lang.Object
    {
        private static java.lang.Class staticClass;
        private string keyContainerPath;
        private X509Certificate2 certificate;

        /// <summary>Called by the JVM when the proxy assembly is registered.</summary>
        private static void __Init(JNIEnv env, java.lang.Class clazz)
        {
            staticClass = clazz;
        }

        public JceCryptoProvider() : base(JavaVM.Default.Env)
        {
            if (staticClass == null)
            {
                throw new InvalidOperationException("jni4net: класс kz.aldalin.jce.provider.JceCryptoProvider не зарегистрирован (Bridge.CreateJVM, Bridge.RegisterAssembly).");
            }

            ((IJvmProxy)this).Init(Env, Env.VM.NewObject(staticClass.getName()));
        }

        /// <summary>Opens the key container that the parameter string ("Key=Value;Key=Value") names.</summary>
        public void init(java.lang.String parameters)
        {
            var settings = ((string)parameters ?? "").Split(';').Where(p => p.Contains("="))
                .ToDictionary(p => p.Substring(0, p.IndexOf('=')).Trim(), p => p.Substring(p.IndexOf('=') + 1).Trim(), StringComparer.OrdinalIgnoreCase);
            keyContainerPath = Path.Combine(Setting(settings, "KeystorePath"), Setting(settings, "DefaultKeyUID"));
            certificate = Open(Setting(settings, "DefaultPIN"));
        }

        public java.lang.String getVersion()
        {
            return typeof(JceCryptoProvider).Assembly.GetName().Version.ToString();
        }

        public java.lang.String getProviderVersion()
        {
            return "CLR " + Environment.Version;
        }

        public java.lang.String signXml(java.lang.String sourceXml)
        {
            var document = Load(sourceXml);
            var reference = new Reference { Uri = "" };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigC14NTransform());
            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(Certificate));
            var signedXml = new SignedXml(document) { SigningKey = Certificate.GetRSAPrivateKey(), KeyInfo = keyInfo };
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            return document.OuterXml;
        }

        public java.lang.String signData(java.lang.String sourceData)
        {
            var data = Encoding.UTF8.GetBytes((string)sourceData);
            return Convert.ToBase64String(Certificate.GetRSAPrivateKey().SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        /// <summary>Checks the document's first XML signature with the certificate it carries.</summary>
        public bool verifyXml(java.lang.String signedXml)
        {
            var document = Load(signedXml);
            var signature = document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().FirstOrDefault()
                ?? throw new java.lang.Exception("В документе нет подписи XML.");
            var checker = new SignedXml(document);
            checker.LoadXml(signature);
            return checker.CheckSignature();
        }

        /// <summary>Checks a Base64 SHA256withRSA signature of the text's UTF-8 bytes with the DER certificate.</summary>
        public bool verifyData(java.lang.String signature, java.lang.String sourceData, byte[] certificate)
        {
            var data = Encoding.UTF8.GetBytes((string)sourceData);
            return new X509Certificate2(certificate).GetRSAPublicKey().VerifyData(data, Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        /// <summary>The DER certificate of the key container's key.</summary>
        public byte[] exportDefaultCertificate()
        {
            return Certificate.RawData;
        }

        /// <summary>
        /// 0 for a certificate valid at the time (milliseconds since 1970, UTC) with a chain to a trusted root;
        /// else 40 (not valid at the time), 21 (a signature in the chain is wrong), 20 (no trusted root) or
        /// 60 (the chain can't be built).
        /// </summary>
        public int verifyCertificate(byte[] certificate, long time)
        {
            var subject = new X509Certificate2(certificate);
            var at = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);
            if (at < subject.NotBefore.ToUniversalTime() || at > subject.NotAfter.ToUniversalTime()) return 40;
            var chain = new X509Chain { ChainPolicy = { RevocationMode = X509RevocationMode.NoCheck, VerificationTime = at.ToLocalTime() } };
            if (chain.Build(subject)) return 0;
            var statuses = chain.ChainStatus.Select(s => s.Status).ToList();
            if (statuses.Contains(X509ChainStatusFlags.NotSignatureValid)) return 21;
            if (statuses.Contains(X509ChainStatusFlags.UntrustedRoot) || statuses.Contains(X509ChainStatusFlags.PartialChain)) return 20;
            return 60;
        }

        /// <summary>True when the password opens the key container.</summary>
        public bool checkPassword(java.lang.String password)
        {
            try
            {
                return Open(password).HasPrivateKey;
            }
            catch (java.lang.Exception)
            {
                return false;
            }
        }

        /// <summary>True once init has opened the key container.</summary>
        public bool isInstalled()
        {
            return certificate != null;
        }

        private X509Certificate2 Certificate
        {
            get { return certificate ?? throw new java.lang.Exception("Провайдер не инициализирован (init)."); }
        }

        private static string Setting(Dictionary<string, string> settings, string key)
        {
            return settings.TryGetValue(key, out var value) ? value : throw new java.lang.Exception("Не задан параметр " + key + ".");
        }

        private static XmlDocument Load(string xml)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(xml);
            return document;
        }

        private X509Certificate2 Open(string password)
        {
            var pin = (password ?? "").ToCharArray();
            try
            {
                using (var file = File.OpenRead(keyContainerPath))
                using (var copy = new MemoryStream())
                {
                    new Pkcs12Store(file, pin).Save(copy, pin, new SecureRandom());
                    return new X509Certificate2(copy.ToArray(), password, X509KeyStorageFlags.Exportable);
                }
            }
            catch (Exception e) when (!(e is java.lang.Exception))
            {
                throw new java.lang.Exception("Ключевой контейнер " + keyContainerPath + " не открыт: " + e.Message, e);
            }
        }
    }
}
