/*
 * Supplies two shared static results for building an X.509 chain: a FAILED one with a message code
 * and user-facing text, and a plain OK one.
 */
using com.aldalin.brasalor.CryptoCore.Checking;

namespace com.aldalin.brasalor.CryptoCore.EDocument.Checker
{
	public class ItemCheckingResultTemplates
	{
		public static readonly ItemCheckingResult X509ChainBuildFailed = new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.X509ChainBuildFailed, "Не удалось провести проверку сертификата.\r\nВозможно, необходимый криптопровайдер отсутствует в системе");
		public static readonly ItemCheckingResult X509ChainBuildSuccess = new ItemCheckingResult(StatusCodes.OK);
	}
}
