/*
 * Validates a signed JSON document in two calls. Validate stores the document and returns the
 * validator, and OnCorrectness then runs the structural checks followed by the signature check.
 * Each failure is reported through the base class's Return.
 */
using com.aldalin.brasalor;
using com.aldalin.brasalor.CryptoCore.XmlContainers;
using com.aldalin.brasalor.CryptoCore.Core;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.Commons.Validation;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Validators
{
	public class SignedJsonDocumentValidator : HasValidationResults
	{
		private ICryptoCore CryptoCore { get; set; }
		private IAcceptableMessageCodesProvider AcceptableMessageCodesProvider { get; set; }
		private SignedJsonDocument SignedDocument { get; set; }

		public SignedJsonDocumentValidator(ICryptoCore cryptoCore, IAcceptableMessageCodesProvider acceptableMessageCodesProvider)
		{
			CryptoCore = cryptoCore;
			AcceptableMessageCodesProvider = acceptableMessageCodesProvider;
		}

		/// <summary>
		/// Calling OnCorrectness without calling this first leaves SignedDocument null.
		/// </summary>
		public SignedJsonDocumentValidator Validate(SignedJsonDocument document)
		{
			SignedDocument = document;

			return this;
		}

		/// <summary>
		/// Checks run in this order: JSON shape 650, signing time 222, signature presence 940,
		/// signer certificate 223, then signature 751.
		/// </summary>
		public void OnCorrectness()
		{
			if (!(SignedDocument.GetOriginalDocument().IsJsonObject()))
			{
				Return(650, "Переданный Json не верно сформирован и не может быть распознан");
			}

			if (SignedDocument.GetSignatureDateTimeContext().NotFound())
			{
				Return(222, "В переданном Json не обнаружена информация о дате и времени подписания");
			}

			if (SignedDocument.GetSignedDocument().NotFound())
			{
				Return(940, "Значение подписи переданного JSON не указано");
			}

			if (SignedDocument.ExtractSignatureCertificate().NotFound())
			{
				Return(223, "В переданном JSON не обнаружена информация о сертификате подписчика");
			}

			// The acceptable codes are fetched once. The same list then goes to the core check, to
			// CorrectWithAcceptableCodes and to IsNotAcceptable, so all three stages use identical
			// codes.
			int[] acceptableCodes = AcceptableMessageCodesProvider.GetAcceptableCodes();
			SignatureCheckingResult verificationResult = CryptoCore.CheckSignedContainer(this.SignedDocument, acceptableCodes).CorrectWithAcceptableCodes(acceptableCodes);

			if (verificationResult.IsNotAcceptable(acceptableCodes))
			{
				// The result object is passed on, and its string form is also placed in the
				// message after a line break.
				Return(751, verificationResult, string.Format("Переданный JSON не прошёл валидацию подписи. Подробности:\r\n {0}", verificationResult));
			}
		}
	}
}
