/*
 * RSA provider. It signs XML through the base enveloped routine with default methods, and it signs
 * or verifies a string as an RSA PKCS#1 signature over the SHA-1 hash of its UTF-8 bytes, encoded
 * as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;

namespace com.aldalin.brasalor.CryptoCore.Principal {
	public class RsaCryptoServiceProvider : CryptoServiceProvider {

        public override string SignXml(string sourceXml, X509Certificate2 certificate) {
			// Empty digest and signature methods keep SignedXml's defaults.
			return SignXml(sourceXml, certificate, "", "");
		}

		public override string SignData(string sourceData, X509Certificate2 certificate) {
			if (!certificate.HasPrivateKey) {
				throw new Exception("Сертификат не содержит закрытого ключа для подписи");
			}

			// The cast throws InvalidCastException when the private key is not an
			// RSACryptoServiceProvider.
			var privateKey = (RSACryptoServiceProvider) certificate.PrivateKey;
			var digest = new SHA1Managed().ComputeHash(sourceData.GetBytes(Encoding.UTF8));
			return Convert.ToBase64String(privateKey.SignHash(digest, CryptoConfig.MapNameToOID("SHA1")));
		}

		public override bool VerifyData(string signature, string sourceData, X509Certificate2 certificate) {
			var publicKey = (RSACryptoServiceProvider) certificate.PublicKey.Key;
			var digest = new SHA1Managed().ComputeHash(sourceData.GetBytes(Encoding.UTF8));
			// A malformed Base64 signature throws FormatException instead of returning false.
			return publicKey.VerifyHash(digest, CryptoConfig.MapNameToOID("SHA1"), Convert.FromBase64String(signature));
		}
    }
}
