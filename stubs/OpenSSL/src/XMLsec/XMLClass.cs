// Stand-in for the wrapper's XML-signing layer: enveloped XML-DSig through .NET's SignedXml, with the PKCS#12 key
// and certificates read through libcrypto.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using OpenSSL.Core;
using OpenSSL.X509;
using X509Certificate = OpenSSL.X509.X509Certificate;

namespace OpenSSL.XMLsec
{
    public class XMLClass
    {
        /// <summary>Nothing to set up: SignedXml keeps no global state.</summary>
        public void initXML()
        {
        }

        /// <summary>Nothing to release (see initXML).</summary>
        public void freeXML()
        {
        }

        /// <summary>
        /// Signs the whole document with an enveloped signature (RSA-SHA256, exclusive of the Signature element),
        /// using the key of the PKCS#12 container at p12Path and putting its certificate into KeyInfo.
        /// keyAlias is not used: the container's first key signs.
        /// </summary>
        public byte[] signXMLbytes(byte[] xml, string p12Path, string password, string keyAlias)
        {
            X509Certificate2 certificate;
            RSAParameters keyParameters;
            using (var bio = BIO.File(p12Path, "rb"))
            using (var cert = X509Certificate.FromPKCS12(bio, password))
            {
                certificate = new X509Certificate2(cert.PEM);
                keyParameters = cert.PrivateKey.GetRSAParameters();
            }

            var document = Load(xml);
            using (var key = new RSACryptoServiceProvider())
            {
                key.ImportParameters(keyParameters);
                var signedXml = new SignedXml(document) { SigningKey = key };
                signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
                var reference = new Reference(string.Empty) { DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256" };
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signedXml.AddReference(reference);
                var keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(certificate));
                signedXml.KeyInfo = keyInfo;
                signedXml.ComputeSignature();
                document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            }

            using (var stream = new MemoryStream())
            {
                document.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// 1 when the document's signature holds for the certificate in its KeyInfo and that certificate chains
        /// to one of the root certificates (PEM or DER files); else 0.
        /// </summary>
        public int verifyXMLbytes(byte[] xml, string[] rootCertificatePaths)
        {
            var document = Load(xml);
            var signature = document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().FirstOrDefault();
            if (signature == null)
            {
                return 0;
            }
            var signedXml = new SignedXml(document);
            signedXml.LoadXml(signature);
            var certificate = signedXml.KeyInfo.OfType<KeyInfoX509Data>()
                .SelectMany(data => data.Certificates.Cast<X509Certificate2>()).FirstOrDefault();
            if (certificate == null || !signedXml.CheckSignature(certificate, true))
            {
                return 0;
            }

            var roots = rootCertificatePaths.Select(X509Certificate.FromFile).ToArray();
            try
            {
                using (var bio = new BIO(certificate.RawData))
                using (var signer = X509Certificate.FromDER(bio))
                using (var context = new X509StoreContext())
                {
                    return context.Verify(signer, roots);
                }
            }
            finally
            {
                foreach (var root in roots)
                {
                    root.Dispose();
                }
            }
        }

        private static XmlDocument Load(byte[] xml)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            using (var stream = new MemoryStream(xml))
            {
                document.Load(stream);
            }
            return document;
        }
    }
}
