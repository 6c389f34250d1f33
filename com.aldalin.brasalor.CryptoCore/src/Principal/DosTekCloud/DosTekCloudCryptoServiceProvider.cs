/*
 * Signs XML and raw text through a remote crypto service, using the service URL, INN and PIN from
 * the inherited Parameters; the remaining behaviour comes from the VipNet provider. SignXml builds
 * an enveloped XML-DSig signature over the whole document with a signing key built from
 * NativeProvider and those credentials. It then appends the Signature element, carrying that key's
 * certificate, under the root element. SignData sends the UTF-8 bytes of the text to the service
 * and returns the signature as Base64.
 */
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using com.aldalin.brasalor.CryptoCore.Principal.DosTekCloud.Xml;
using com.aldalin.brasalor.CryptoCore.Principal.JCE;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters.Extensions;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet;
using DosTekCryptoServiceClient;
using DosTekCryptoServiceClient.Extensions;

namespace com.aldalin.brasalor.CryptoCore.Principal.DosTekCloud
{
    public class DosTekCloudCryptoServiceProvider : VipNetCryptoServiceProvider
    {
        public override string SignXml(string sourceXml)
        {
            XmlDocument xmlDocument = sourceXml.ToXmlDocument();

            // An empty Uri makes the reference cover the whole document that holds the signature.
            Reference reference = new Reference
                                      {
                                          Uri = ""
                                      };

            // The GOST digest URL is set only when configured; otherwise the Reference keeps its
            // default digest method.
            if (GostXmlDigestMethodUrl.IsNotEmpty())
            {
                reference.DigestMethod = GostXmlDigestMethodUrl;
            }

            // The enveloped transform leaves the Signature element out of the digest, so appending
            // it to the document afterwards does not break the digest; C14N then fixes the byte
            // form that is hashed.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigC14NTransform());

            DosTekAsymmetricAlgorithmKey dosTekSigningKey = new DosTekAsymmetricAlgorithmKey(
                NativeProvider, 
                new DosTekCredentials 
                {
                    CryptoServiceUrl = Parameters.CryptoServiceUrl, 
                    Inn = Parameters.DefaultINN,
                    Pin = Parameters.DefaultPIN
                });

            // The DosTek key object is what SignedXml calls to produce the signature value.
            SignedXml signedXml = new SignedXml(xmlDocument) { SigningKey = dosTekSigningKey };

            if (GostXmlSignatureMethodUrl.IsNotEmpty())
            {
                signedXml.SignedInfo.SignatureMethod = GostXmlSignatureMethodUrl;
            }

            // The reference and the signature method must be in place before ComputeSignature,
            // which signs SignedInfo as it stands at that moment.
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();

            // KeyInfo is added after signing; it lies outside SignedInfo, so adding it does not
            // require a new signature.
            KeyInfo keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(dosTekSigningKey.GetCertificate()));
            signedXml.KeyInfo = keyInfo;

            XmlElement signElement = signedXml.GetXml();

            // A document without a root element is returned serialized but without a signature.
            if (xmlDocument.DocumentElement != null)
            {
                xmlDocument.DocumentElement.AppendChild(xmlDocument.ImportNode(signElement, true));
            }

            return xmlDocument.ConvertToString();
        }

        public override string SignData(string sourceData)
        {
            DosTekCryptoProvider cryptoProvider = new DosTekCryptoProvider(new DosTekCredentials 
            {
                CryptoServiceUrl = Parameters.CryptoServiceUrl, 
                Inn = Parameters.DefaultINN,
                Pin = Parameters.DefaultPIN
            });
            // The text is signed as UTF-8 bytes, so a verifier must hash the same UTF-8 encoding.
            DosTekSignDataResult result = cryptoProvider.SignData(sourceData.GetBytes(Encoding.UTF8));

            return result.Signature.ToBase64String();
        }

        public override ICryptoParametersValidator GetParametersValidator()
        {
            return new DosTekCryptoParametersValidator();
        }
    }
}
