/*
 * Signed XML document base. It returns the stored XML text as both the signed and the original
 * document, takes the signer certificate from the first XML-DSig X509Certificate element, and
 * leaves the signing time to subclasses.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.XmlContainers {
    public abstract class SignedXmlDocument : XmlContainer, ISignedDocument {
        public abstract DateTime? SigninigDateTime();

        protected SignedXmlDocument(string signedXmlRequest) : base(signedXmlRequest) { }

        public string GetSignedDocument() {
            return ToXmlString();
        }

        public string GetOriginalDocument() {
            return ToXmlString();
        }

        /// <summary>
        /// Any exception turns into null: an unparsed document, malformed Base64 or bytes that do
        /// not form a certificate.
        /// </summary>
        public X509Certificate2 ExtractSignatureCertificate() {
            try {
                var certBytes = CertificateAsBytes();
                return certBytes.IsEmpty() ? null : new X509Certificate2(certBytes);
            } catch(Exception) {
                return null;
            }
        }

        public DateTime? GetSignatureDateTimeContext() {
            return SigninigDateTime();
        }

        public byte[] CertificateAsBytes() {
            var nodes = xmlDocument.GetElementsByTagName("X509Certificate", "http://www.w3.org/2000/09/xmldsig#");
            // The element text is decoded as Base64, and malformed text throws FormatException to
            // direct callers.
            return nodes.IsEmpty() ? null : Convert.FromBase64String(nodes[0].InnerText);
        }
    }
}
