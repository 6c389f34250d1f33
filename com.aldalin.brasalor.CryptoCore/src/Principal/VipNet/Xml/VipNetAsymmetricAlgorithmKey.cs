/*
 * Wraps a ViPNet native provider as an AsymmetricAlgorithm so that SignedXml can sign and verify
 * with GOST R 34.10-2001. It advertises the cpxmlsec URIs for signing and key exchange. Signing
 * uses the provider's own key. Verification needs the certificate from the two-argument
 * constructor, whose raw bytes are handed to the provider. The constructors differ only in how the
 * provider is obtained: a default one outside the machine store, one built for a certificate, a
 * supplied instance, or one opened on a named container with a password. FromXmlString ignores its
 * input, and ToXmlString returns an empty string.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using com.aldalin.brasalor.Commons.Validation;

namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml
{
	public class VipNetAsymmetricAlgorithmKey : AsymmetricAlgorithm
	{
		private VipNetNativeCryptoServiceProvider Provider { get; set; }

		private X509Certificate2 PublicKey { get; set; }

		public override int KeySize
		{
			// The key size is always read from the provider.
			get { return this.Provider.GetKeySize(); }
			set { base.KeySize = value; }
		}

		public VipNetAsymmetricAlgorithmKey()
		{
			this.Provider = new VipNetNativeCryptoServiceProvider(false);
		}

		public VipNetAsymmetricAlgorithmKey(X509Certificate2 publicKey, bool useLocalMachineKeyStore)
		{
			this.Provider = new VipNetNativeCryptoServiceProvider(useLocalMachineKeyStore);
			this.PublicKey = publicKey;
		}

		public VipNetAsymmetricAlgorithmKey(VipNetNativeCryptoServiceProvider provider)
		{
			this.Provider = provider;
		}

		public VipNetAsymmetricAlgorithmKey(string container, string password, bool useMachineKeyStore)
		{
			this.Provider = new VipNetNativeCryptoServiceProvider(container, password, useMachineKeyStore);
		}

		public override string SignatureAlgorithm
		{
			get
			{
				return "urn:ietf:params:xml:ns:cpxmlsec:algorithms:gostr34102001-gostr3411";
			}
		}

		public override string KeyExchangeAlgorithm
		{
			get
			{
				return "urn:ietf:params:xml:ns:cpxmlsec:algorithms:transport-gost2001";
			}
		}

		/// <summary>
		/// This method is virtual so that a derived key can sign through a different service.
		/// </summary>
		public virtual byte[] SignHash(byte[] hash)
		{
			if (this.Provider == null)
			{
				throw new CryptographicException("Криптопровайдер не инициализирован");
			}

			if (hash == null)
			{
				throw new CryptographicException("Данные для подписи не указаны");
			}

			return this.Provider.SignHash(hash);
		}

		public virtual bool VerifyHash(byte[] hash, byte[] signature)
		{
			if (this.Provider == null)
			{
				throw new CryptographicException("Криптопровайдер не инициализирован");
			}

			if (hash == null)
			{
				throw new CryptographicException("Данные для проверки подписи не указаны");
			}

			if (signature == null)
			{
				throw new CryptographicException("Значение подписи для проверки не указано");
			}

			// Returns false without calling the provider when no certificate was given, for
			// example with the container constructor.
			return this.PublicKey != null && this.Provider.VerifyHash(hash, signature, this.PublicKey.RawData);
		}

		public override void FromXmlString(string xmlString)
		{
		}

		public override string ToXmlString(bool includePrivateParameters)
		{
			return "";
		}
	}
}
