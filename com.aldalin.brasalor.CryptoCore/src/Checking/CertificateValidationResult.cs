/*
 * Holds the result of a certificate check as an error code and a message. Each constructor sets
 * only one of them. The certificate counts as valid only when the code is zero and the message is
 * empty.
 */
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Checking
{
	public class CertificateValidationResult
	{
		public int ErrorCode { get; private set; }
		public string Message { get; private set; }

		// сертификат считается валидным, только, если нет ошибок
		public bool CertificateValid { get { return ErrorCode == 0 && Message.IsEmpty(); } }

		public CertificateValidationResult()
		{
			ErrorCode = 0;
			Message = null;
		}

		public CertificateValidationResult(int errorCode)
		{
			ErrorCode = errorCode;
		}

		public CertificateValidationResult(string message)
		{
			Message = message;
			ErrorCode = 0;
		}
	}
}
