/*
 * Issues and checks crypto keys. A key is an XML document that holds the hash of an ASCII-encoded
 * prekey and is signed through the crypto provider. Verify checks that signature first. Only when
 * the provider's verify-data mode is on does it also require the certificate carried in the key to
 * equal the provider's default certificate.
 */
using System.Security.Cryptography.Xml;
using System.Text;

using com.aldalin.brasalor.CryptoCore.Providers;
using com.aldalin.brasalor.CryptoCore.Keys.HashProviders;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using com.aldalin.brasalor.Commons.Logging;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;

namespace com.aldalin.brasalor.CryptoCore.Keys
{
	public class CryptoKeyManager
	{
		private ICryptoProvider CryptoProvider { get; set; }
		private IHashProvider HashProvider { get; set; }

		public CryptoKeyManager(ICryptoProvider cryptoProvider, IHashProvider hashProvider)
		{
			CryptoProvider = cryptoProvider;
			HashProvider = hashProvider;
		}

		public string CreateNew(string prekey)
		{
			string hash = HashProvider.ComputeHash(prekey.GetBytes(Encoding.ASCII));
			string key = string.Format("<?xml version=\"1.0\"?><CryptoKey><Key>{0}</Key></CryptoKey>", hash);
			return CryptoProvider.SignXml(key);
		}

		public KeyVerificationResult Verify(string key)
		{
			Log.Info("Пришел ключ на валидацию: {0}", key);
			bool result = CryptoProvider.VerifyXml(key);
			Log.Info("Результат проверки подписи: {0}", result);

			// A bad signature returns here, before the certificate is read, so the certificate
			// comparison runs only for keys whose signature verified.
			if (result == false)
				return KeyVerificationResult.WrongSignature;

			var certFromKey = key.GetCertificate();
			Log.Info("Сертификат из криптоключа: {0}", certFromKey.ToString());

			// With this mode off, any correctly signed key is accepted, whatever certificate it
			// carries.
			if (CryptoProvider.IsVerifyDataModeOn())
			{
				var certFromStore = CryptoProvider.ExportDefaultCertificate();
				Log.Info("Сертификат из хранилища: {0}", certFromStore.ToString());

				var certComparisonResult = certFromKey.Equals(certFromStore);
				Log.Info("Результат сравнения сертификатов: {0}", certComparisonResult);

				if (certComparisonResult == false)
					return KeyVerificationResult.DifferentCertificate;
			}
			return KeyVerificationResult.OK;
		}
	}
}
