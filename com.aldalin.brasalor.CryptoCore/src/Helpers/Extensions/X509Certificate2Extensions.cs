using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Helpers.Extensions
{
	public static class X509Certificate2Extensions
	{
		public static string SerialNumberFormatted(this X509Certificate2 source)
		{
			if (source.IsNull())
				return "";
			// Example: serial "0A1B2C" gives " 0A 1B 2C" with a leading space, because the
			// aggregate starts from an empty seed. An odd-length serial loses its last character.
			return Enumerable.Range(0, source.SerialNumber.Length / 2).Select(i => source.SerialNumber.Substring(i * 2, 2)).Aggregate("", (s, s1) => s + " " + s1);
		}

		public static string GetSignatureAlgorithm(this X509Certificate2 source)
		{
			if (source.IsNull())
				return "";
			// FriendlyName is null for OIDs the system does not name; then the dotted OID string
			// is returned instead.
			return (source.SignatureAlgorithm.FriendlyName ?? source.SignatureAlgorithm.Value);
		}

		public static string ExtractSubjectKeyIdentifier(this X509Certificate2 source)
		{
			if (source.IsNull())
				return "";
			var subjectKeyIdentifierExtension = source.Extensions.FindFirst<X509SubjectKeyIdentifierExtension>();
			// Empty string, not null, when the certificate has no subject key identifier
			// extension.
			return subjectKeyIdentifierExtension.IsNotNull() ? subjectKeyIdentifierExtension.SubjectKeyIdentifier : "";
		}

		/// <summary>
		/// Lists each named flag set in the key usage extension. Returns an empty array when the
		/// extension is absent.
		/// </summary>
		public static X509KeyUsageFlags[] ExtractKeyUsages(this X509Certificate2 source)
		{
			var keyUsageExtension = source.Extensions.FindExtension<X509KeyUsageExtension>();
			var keyUsages = new List<X509KeyUsageFlags>();
			if (keyUsageExtension.IsNotNull())
			{
				// None is excluded because HasFlag(None) is true for every value.
				keyUsages.AddRange(Enum.GetValues(typeof(X509KeyUsageFlags)).Cast<X509KeyUsageFlags>().Where(keyUsageFlag => keyUsageFlag != X509KeyUsageFlags.None && keyUsageExtension.KeyUsages.HasFlag(keyUsageFlag)));
			}

			return keyUsages.ToArray();
		}

		public static T FindExtension<T>(this X509ExtensionCollection source)
			where T : X509Extension
		{
			// Returns the first extension of type T, or null if there is none.
			return source.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Возвращает сертификат из массива или null, в случае если массив не представляет собой сертификат.
		/// </summary>
		/// <param name="source">Массив, из которого необходимо извлечь сертификат</param>
		/// <returns>Сертификат, если массив его представляет</returns>
		public static X509Certificate2 AsX509Certificate(this byte[] source)
		{
			if (source.IsEmpty())
				return null;

			try
			{
				// Any parse failure yields null instead of an exception.
				return new X509Certificate2(source);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Возвращает true, если массив представляет собой сертификат
		/// </summary>
		/// <param name="source">Массив, в котором необходимо проверить наличие сертификата</param>
		/// <returns>True, если массив представляет собой сертификат</returns>
		public static bool IsX509Certificate(this byte[] source)
		{
			return (source.AsX509Certificate() != null);
		}
	}
}
