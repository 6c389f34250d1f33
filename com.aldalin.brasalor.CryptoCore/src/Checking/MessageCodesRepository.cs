/*
 * Numeric result codes for certificate and signature checks, grouped by tens, plus helpers that
 * turn a caller's array of acceptable codes into whether each group of checks must run.
 */
using com.aldalin.brasalor.Commons.Helpers.Objects; 

namespace com.aldalin.brasalor.CryptoCore.Checking
{
	public class MessageCodesRepository
	{
		public const int EmptyMessage = 0;

		public const int CSPInicializationFailed = 10;
		public const int XMLVerificationFailed = 11;

		public const int RootCertificateNotFound = 20;
		public const int CertificateSignatureNotValid = 21;

		public const int CertificatePublicKeyIsNotGOST34310 = 30;

		public const int CertificateUsageHasNotDigitalSignature = 31;

		public const int CertificateExparationTimeNotValid = 40;

		public const int CertificateRevocated = 50;
		public const int CertificateRevocationUnknown = 51;

		public const int CertificateOfflineRevocation = 52;

		public const int X509ChainBuildFailed = 60;

		/// <summary>
		/// True only when NotIn holds for all three revocation codes, so listing any one of them,
		/// say 51, makes this return false.
		/// </summary>
		public static bool DoesCheckRevocation(int[] acceptableCodes)
		{
			return
				CertificateRevocated.NotIn(acceptableCodes) &&
				CertificateRevocationUnknown.NotIn(acceptableCodes) &&
				CertificateOfflineRevocation.NotIn(acceptableCodes);
		}

		/// <summary>
		/// Issuer validity covers both a missing root (20) and a bad certificate signature (21).
		/// </summary>
		public static bool DoesCheckIssuerValid(int[] acceptableCodes)
		{
			return
				RootCertificateNotFound.NotIn(acceptableCodes) &&
				CertificateSignatureNotValid.NotIn(acceptableCodes);
		}

		public static bool DoesCheckExpirationValid(int[] acceptableCodes)
		{
			return
				CertificateExparationTimeNotValid.NotIn(acceptableCodes);
		}

		/// <summary>
		/// Authority is tied only to the digital-signature usage code 31, not to the public key
		/// code 30.
		/// </summary>
		public static bool DoesCheckAuthorityValid(int[] acceptableCodes)
		{
			return
				CertificateUsageHasNotDigitalSignature.NotIn(acceptableCodes);
		}
	}
}
