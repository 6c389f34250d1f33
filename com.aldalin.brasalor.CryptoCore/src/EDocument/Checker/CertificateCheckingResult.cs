/*
 * Holds four separate certificate checks, each starting as a new NOT_DEFINED item, so a check that
 * was never run stays distinct from one that passed or failed.
 */
namespace com.aldalin.brasalor.CryptoCore.EDocument.Checker
{
	public class CertificateCheckingResult
	{
		public ItemCheckingResult IssuerValid { get; set; }
		public ItemCheckingResult AuthorityValid { get; set; }
		public ItemCheckingResult ExpirationValid { get; set; }
		public ItemCheckingResult RevocationValid { get; set; }

		public CertificateCheckingResult()
		{
			this.IssuerValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
			this.AuthorityValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
			this.ExpirationValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
			this.RevocationValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
		}
	}
}
