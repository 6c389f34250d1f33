/*
 * Signs and verifies data and XML with GOST algorithms through the ViPNet native provider. The
 * static constructor registers the GOST key, hash and signature types with CryptoConfig under both
 * URN and URL names, so SignedXml can resolve either form. Init must run before signing or
 * exporting, because it creates NativeProvider from the parameters. Data signatures are Base64
 * text over the UTF-8 bytes of the source. XML signing builds an enveloped signature over the
 * whole document and appends it to the root element. The SignXml overloads chain down to the
 * four-argument form.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters.Extensions;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml;
using com.aldalin.brasalor.Commons.Helpers;

namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet
{
    public class VipNetCryptoServiceProvider : CryptoServiceProvider
    {
        /// <summary>
        /// URN and URL spellings of the same GOST methods; the static constructor maps both to the
        /// same types, and signing defaults to the URL forms.
        /// </summary>
        protected const String GostXmlDigestMethodUrn = "urn:ietf:params:xml:ns:cpxmlsec:algorithms:gostr3411";
        protected const String GostXmlSignatureMethodUrn = "urn:ietf:params:xml:ns:cpxmlsec:algorithms:gostr34102001-gostr3411";
        protected const String GostXmlDigestMethodUrl = "http://www.w3.org/2001/04/xmldsig-more#gostr3411";
        protected const String GostXmlSignatureMethodUrl = "http://www.w3.org/2001/04/xmldsig-more#gostr34102001-gostr3411";
        protected VipNetNativeCryptoServiceProvider NativeProvider { get; set; }

        public VipNetNativeCryptoServiceProvider PublicNativeProvider { get { return NativeProvider; } }
        
        /// <summary>
        /// Runs once per process before first use of the class, so the registrations are in place
        /// before any SignedXml in this class resolves a method name.
        /// </summary>
        static VipNetCryptoServiceProvider()
        {
            CryptoConfig.AddAlgorithm(typeof(VipNetAsymmetricAlgorithmKey), "GOST3410");
            CryptoConfig.AddAlgorithm(typeof(VipNetHashAlgorithm), GostXmlDigestMethodUrn, GostXmlDigestMethodUrl);
            CryptoConfig.AddAlgorithm(typeof(VipNetSignatureDescription), GostXmlSignatureMethodUrn, GostXmlSignatureMethodUrl);
            CryptoConfig.AddOID("1.2.643.2.2.19", "GOST3410");
            CryptoConfig.AddOID("1.2.643.2.2.9", GostXmlDigestMethodUrn);
        }
        public override ICryptoServiceProvider Init(CryptoParameters parameters)
        {
            base.Init(parameters);
            // пересоздаем провайдер, для того чтобы чистить доверенный сертификат при каждом обращении к провайдеру и не мешать обращений LoggingServiceProvider'а
            NativeProvider = this.Parameters.UseCSPToSignData ? new VipNetNativeCryptoServiceProvider(this.Parameters.Container, this.Parameters.DefaultPIN, this.Parameters.UseMachineKeyStore())
                                                              : new VipNetNativeCryptoServiceProvider(this.Parameters.UseMachineKeyStore());
            return this;
        }
        public override ICryptoParametersValidator GetParametersValidator()
        {
            return new VipNetCryptoParametersValidator();
        }
        /// <summary>
        /// Checks only the first ds:Signature element in the document, with the key of the signer's
        /// certificate (the document's first ds:X509Certificate, the one that callers then check).
        /// With no Signature element or no certificate the document does not verify.
        /// </summary>
        public override bool VerifyXml(string sourceXml)
        {
            var doc = sourceXml.ToXmlDocument();
            // Verification uses the ViPNet SignedXml subclass with the same key store choice as
            // the rest of the provider.
            var signedXml = new VipNetSignedXml(doc, this.Parameters.UseMachineKeyStore());
            var nodeList = doc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");
            if (nodeList.Count == 0) return false;
            signedXml.LoadXml((XmlElement)nodeList[0]);
            var certificate = sourceXml.GetCertificate();
            // Short-circuits on a missing certificate, so CheckSignature runs only with a real
            // key.
            return certificate != null && signedXml.CheckSignature(new VipNetAsymmetricAlgorithmKey(certificate, this.Parameters.UseMachineKeyStore()));
        }

        /// <summary>
        /// Input is encoded as UTF-8 and the raw signature is returned as Base64; VerifyData
        /// expects exactly this pairing.
        /// </summary>
        public override string SignData(string sourceData)
        {
            return Convert.ToBase64String(NativeProvider.SignData(sourceData.GetBytes(Encoding.UTF8)));
        }

        public override bool VerifyData(string signature, string sourceData, X509Certificate2 certificate)
        {
            // The signature must be valid Base64, or Convert.FromBase64String throws
            // FormatException before any check happens.
            return NativeProvider.VerifyData(sourceData.GetBytes(Encoding.UTF8), Convert.FromBase64String(signature), certificate.RawData);
        }
        public override bool IsVerifyDataModeOn()
        {
            return Parameters.UseCSPToVerifyData;
        }

        /// <summary>
        /// Wraps the certificate bytes exported by the native provider, so it needs Init to have
        /// run first.
        /// </summary>
        public override X509Certificate2 ExportDefaultCertificate()
        {
            return new X509Certificate2(NativeProvider.ExportPublicKeyCertificate());
        }
        public override bool IsInstalled()
        {
            // Passes "3.0" as the minimum version to the installation check.
            return new VipNetProviderInstallation().CheckInstallation("3.0");
        }

        public override String SignXml(String sourceXml)
        {
            // Signs with the native provider's own certificate, which goes into KeyInfo.
            return SignXml(sourceXml, ExportDefaultCertificate());
        }

        public override String SignXml(String sourceXml, X509Certificate2 certificate)
        {
            // Fills in the GOST URL forms of the digest and signature methods.
            return SignXml(sourceXml, certificate, GostXmlDigestMethodUrl, GostXmlSignatureMethodUrl);
        }

        public override String SignXml(String sourceXml, X509Certificate2 certificate, String digestMethod, String signatureMethod)
        {
            XmlDocument doc = sourceXml.ToXmlDocument();

            #region Creating reference, http://www.w3.org/2000/09/xmldsig#Reference
            // An empty Uri references the whole document. The enveloped transform drops the
            // Signature element from the digest, so appending it afterwards keeps the signature
            // valid, and C14N then canonicalizes what remains.
            Reference reference = new Reference { Uri = "" };
            // An empty method argument leaves SignedXml's own default in place; the same rule
            // holds for the signature method below.
            if (digestMethod.IsNotEmpty()) reference.DigestMethod = digestMethod;
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigC14NTransform());
            #endregion
            #region Creating KeyInfo http://www.w3.org/2000/09/xmldsig#KeyInfo
            var keyInfo = new KeyInfo();
            // The signer's certificate is embedded so a verifier can take the key from the
            // document itself.
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            #endregion
            #region Creating SignedXML http://www.w3.org/2000/09/xmldsig#Signature
            // The signing key wraps NativeProvider, so the private-key operation runs inside the
            // native provider.
            SignedXml signedXml = new SignedXml(doc) { SigningKey = new VipNetAsymmetricAlgorithmKey(NativeProvider), KeyInfo = keyInfo };
            if (signatureMethod.IsNotEmpty()) signedXml.SignedInfo.SignatureMethod = signatureMethod;
            signedXml.AddReference(reference);
            
            signedXml.ComputeSignature();
            #endregion Creating SignedXML http://www.w3.org/2000/09/xmldsig#Signature
            
            XmlElement xmlDigitalSignature = signedXml.GetXml();

            #region Добавляем к XML-схеме информацию о документе
            // When the document has no root element, the computed signature is dropped and the
            // document is returned unsigned.
            if (doc.DocumentElement != null)
            {
                // GetXml returns an element that belongs to another document, so it must be
                // imported before it can be appended as the last child of the root.
                doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
            }
            #endregion
            return doc.ConvertToString();
        }

    }
}
