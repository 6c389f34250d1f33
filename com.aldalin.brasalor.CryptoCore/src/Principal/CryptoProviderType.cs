using System;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Principal
{
	/// <summary>
	/// Константы, определяющие имена поставщиков ключей.
	/// </summary>
	public class CryptoProviderType
	{
		/// <summary>
		/// Names are matched case-insensitively, so configuration may use any casing; for example
		/// "openssl" matches OpenSSL. Changing a constant's spelling changes which configuration
		/// values are recognised.
		/// </summary>
		public const string IolaCOM = "IolaCOM";
		public const string IolaJCE = "IolaJCE";

		public const string OpenSSL = "OpenSSL";
		public const string OpenSSLJCE = "OpenSSLJCE";

		public const string VipNet = "VipNet";
		public const string VipNetJCE = "VipNetJCE";

		public const string CryptoPro = "CryptoPro";
		public const string CryptoProJCE = "CryptoProJCE";

		/// <summary>
		/// Each provider has a plain name and a JCE name. These are distinct values, and the JCE
		/// name only matches its own check and IsCryptoProviderJCE.
		/// </summary>
		public const string Tumar = "Tumar";
		public const string TumarJCE = "TumarJCE";

		/// <summary>
		/// DosTekCloud has no JCE counterpart.
		/// </summary>
		public const string DosTekCloud = "DosTekCloud";

		public const string Kalkan = "Kalkan";
		public const string KalkanJCE = "KalkanJCE";

		/// <summary>
		/// Определяет, является ли криптографическим провайдером Iola
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - Iola</returns>
		public static bool IsCryptoProviderIolaCOM(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.IolaCOM, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером VipNet
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - VipNet</returns>
		public static bool IsCryptoProviderVipNet(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.VipNet, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером OpenSSL
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - OpenSSL</returns>
		public static bool IsCryptoProviderOpenSSL(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.OpenSSL, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером Iola_JCE
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - Iola_JCE</returns>
		public static bool IsCryptoProviderIolaJCE(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.IolaJCE, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером VipNetJCE
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - VipNetJCE</returns>
		public static bool IsCryptoProviderVipNetJCE(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.VipNetJCE, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером OpenSSL_JCE
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - OpenSSL_JCE</returns>
		public static bool IsCryptoProviderOpenSSLJCE(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.OpenSSLJCE, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером OpenSSL_JCE, IolaJCE, VipNetJCE или KalkanJCE
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - OpenSSL_JCE, IolaJCE, VipNetJCE или KalkanJCE</returns>
		public static bool IsCryptoProviderJCE(string provider)
		{
			// Exactly these four names count as JCE here. Any other constant returns false until
			// it is added to this list.
			return (IsCryptoProviderEqualsTo(CryptoProviderType.OpenSSLJCE, provider) || IsCryptoProviderEqualsTo(CryptoProviderType.IolaJCE, provider) || IsCryptoProviderEqualsTo(CryptoProviderType.VipNetJCE, provider) || IsCryptoProviderEqualsTo(CryptoProviderType.KalkanJCE, provider));
		}

		/// <summary>
		/// A null specified type gives false rather than throwing. The comparison is ordinal, so
		/// culture-specific case rules do not apply.
		/// </summary>
		private static bool IsCryptoProviderEqualsTo(string providerType, string specifiedType)
		{
			return (specifiedType.IsNotNull() && specifiedType.Equals(providerType, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером DosTekCloud
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - DosTekCloud</returns>
		public static bool IsCryptoProviderDosTekCloud(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.DosTekCloud, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером Kalkan
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - Kalkan</returns>
		public static bool IsCryptoProviderKalkan(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.Kalkan, provider);
		}

		/// <summary>
		/// Определяет, является ли криптографическим провайдером KalkanJCE
		/// </summary>
		/// <param name="provider">Тип криптографического провайдера</param>
		/// <returns>True, если криптографический провайдер - KalkanJCE</returns>
		public static bool IsCryptoProviderKalkanJCE(string provider)
		{
			return IsCryptoProviderEqualsTo(CryptoProviderType.KalkanJCE, provider);
		}
	}
}
