/*
 * Signs hashes through a DosTek provider built from the given credentials instead of the base
 * key's local provider. The GOST algorithm names come unchanged from the ViPNet base key. The
 * certificate that comes back with each signature is stored, so GetCertificate returns null until
 * a signing succeeds and then returns the certificate from the most recent call.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using com.aldalin.brasalor.Commons.Validation;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml;
using DosTekCryptoServiceClient;

namespace com.aldalin.brasalor.CryptoCore.Principal.DosTekCloud.Xml
{
	public class DosTekAsymmetricAlgorithmKey : VipNetAsymmetricAlgorithmKey
	{
		private X509Certificate2 certificate;
		private readonly DosTekCryptoProvider dosTekCryptoProvider;

		public DosTekAsymmetricAlgorithmKey(VipNetNativeCryptoServiceProvider provider, DosTekCredentials credentials)
			: base(provider)
		{
			this.dosTekCryptoProvider = new DosTekCryptoProvider(credentials);
		}

		/// <summary>
		/// This override bypasses the base provider entirely, and only a null hash is rejected
		/// before the DosTek call.
		/// </summary>
		public override byte[] SignHash(byte[] hash)
		{
			if (hash == null)
			{
				throw new CryptographicException("Данные для подписи не указаны");
			}

			var result = this.dosTekCryptoProvider.SignHash(hash);

			this.certificate = result.Certificate;

			return result.Signature;
		}

		public X509Certificate2 GetCertificate()
		{
			return this.certificate;
		}
	}
}
