/*
 * Base crypto provider. It registers the SHA-1 and RSA-SHA1 XML-DSig URIs and implements enveloped
 * XML signing, XML signature verification and X.509 chain checking. Its other operations return
 * fixed defaults for subclasses to override. Init stores the parameters that subclasses read
 * later, and it validates them only when CSP signing is requested and GetParametersValidator
 * returns a validator.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using com.aldalin.brasalor.CryptoCore.Principal.Xml;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Principal {
	public class CryptoServiceProvider : ICryptoServiceProvider {
		public CryptoParameters Parameters { get; set; }

		/// <summary>
		/// Maps both the xmldsig-more and the xmldsig identifiers to the SHA-1 and RSA-SHA1
		/// implementations, so that signing and checking accept either URI form.
		/// </summary>
		protected CryptoServiceProvider() {
			CryptoConfig.AddAlgorithm(typeof (SHA1CryptoServiceProvider), "http://www.w3.org/2001/04/xmldsig-more#sha1", "http://www.w3.org/2000/09/xmldsig#sha1");
			CryptoConfig.AddAlgorithm(typeof (RSAPKCS1SHA1SignatureDescription), "http://www.w3.org/2001/04/xmldsig-more#rsa-sha1", "http://www.w3.org/2000/09/xmldsig#rsa-sha1");
		}

		public virtual string SignXml(string sourceXml, X509Certificate2 certificate, string digestMethod, string signatureMethod) {
			var xmlDocument = sourceXml.ToXmlDocument();

			// An empty Uri makes the reference cover the whole document.
			var reference = new Reference {
				Uri = ""
			};

			if (digestMethod.IsNotEmpty()) {
				reference.DigestMethod = digestMethod;
			}

			// The enveloped transform keeps the Signature element out of its own digest, because
			// the signature is later appended inside the signed document. The C14N transform is
			// created with includeComments set to true, so XML comments count toward the digest.
			reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
			reference.AddTransform(new XmlDsigC14NTransform(true));

			var keyInfo = new KeyInfo();
			keyInfo.AddClause(new KeyInfoX509Data(certificate));

			// The certificate's private key signs, and the certificate itself goes into KeyInfo so
			// that a verifier can take the key from the document.
			var signedXml = new SignedXml(xmlDocument) {
				SigningKey = certificate.PrivateKey,
				KeyInfo = keyInfo
			};

			// Empty method strings leave SignedXml's default digest and signature algorithms in
			// place.
			if (signatureMethod.IsNotEmpty()) {
				signedXml.SignedInfo.SignatureMethod = signatureMethod;
			}

			signedXml.AddReference(reference);
			signedXml.ComputeSignature();

			var xmlElement = signedXml.GetXml();

			// The Signature element becomes the last child of the root element. A document with no
			// root element comes back without a signature.
			if (xmlDocument.DocumentElement != null) {
				xmlDocument.DocumentElement.AppendChild(xmlDocument.ImportNode(xmlElement, true));
			}

			return xmlDocument.ConvertToString();
		}

		public virtual ICryptoServiceProvider Init(CryptoParameters parameters) {
			// With the base GetParametersValidator returning null, this base class never validates
			// and only stores the parameters.
			if (parameters.UseCSPToSignData) {
				var parametersValidator = GetParametersValidator();

				if (parametersValidator != null) {
					parametersValidator.Validate(parameters);
				}
			}

			Parameters = parameters;
			return this;
		}

		public virtual string SignXml(string sourceXml) {
			return "";
		}

		public virtual string SignXml(string sourceXml, X509Certificate2 certificate) {
			return "";
		}

		public virtual string SignData(string sourceData) {
			return "";
		}

		public virtual string SignData(string sourceData, X509Certificate2 certificate) {
			return "";
		}

		public virtual bool VerifyData(string signature, string sourceData, X509Certificate2 certificate) {
			return true;
		}

		public virtual bool VerifyXml(string sourceXml) {
			var xmlDocument = sourceXml.ToXmlDocument();

			var signedXml = new SignedXml(xmlDocument);
			// Only the first Signature element in the XML-DSig namespace is checked. A document
			// with none fails verification.
			var nodeList = xmlDocument.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");
			if (nodeList.Count == 0) {
				return false;
			}

			signedXml.LoadXml((XmlElement) nodeList[0]);

			// Only the signer's certificate, the one that callers then check, may verify the signature.
			var certificate = sourceXml.GetCertificate();
			// Passing true checks only the signature value and does not validate the certificate.
			return certificate != null && signedXml.CheckSignature(certificate, true);
		}

		public virtual bool IsInstalled() {
			return true;
		}

		public virtual bool IsVerifyDataModeOn() {
			return true;
		}

		public virtual X509Certificate2 ExportDefaultCertificate() {
			return null;
		}

		public virtual CertificateValidationResult VerifyCertificate(X509Certificate2 certificate, System.DateTime dateTimeContext) {
			// The chain is built at the caller's point in time with online revocation turned off.
			// Revocation is checked separately below through RevocationHelper.
			var chain = new X509Chain {
				ChainPolicy = {
					RevocationMode = X509RevocationMode.NoCheck, 
					VerificationFlags = X509VerificationFlags.NoFlag, 
					VerificationTime = dateTimeContext
				}
			};

			// A chain that cannot be built, for example with an untrusted root or a time outside
			// validity, ends here as not verified.
			if (!chain.Build(certificate)) {
				return new CertificateValidationResult(CertificationChainValidationResult.CertificateIsNotVerified);
			}

			var chainElements = chain.ChainElements.ToList();
			// The first chain element is the certificate itself. A NotSignatureValid status on it
			// outranks revocation.
			var statuses = chainElements.First().Statuses();

			// The issuer passed to RevocationHelper is the second chain element, or null when the
			// chain has only one element, as with a self-signed certificate.
			return statuses.Contains(X509ChainStatusFlags.NotSignatureValid) ? 
				new CertificateValidationResult(CertificationChainValidationResult.UnreliableSignature) : 
				new RevocationHelper(certificate, chainElements.Count > 1 ? chainElements[1].Certificate : null).CheckCertificateRevocation() == X509ChainStatusFlags.Revoked ?
				new CertificateValidationResult(MessageCodesRepository.CertificateRevocated) :
				new CertificateValidationResult();
		}

		public virtual bool CheckPassword(string password) {
			return true;
		}

		/// <summary>
		/// Subclasses override this to have Init validate the parameters.
		/// </summary>
		public virtual ICryptoParametersValidator GetParametersValidator() {
			return null;
		}
	}
}
