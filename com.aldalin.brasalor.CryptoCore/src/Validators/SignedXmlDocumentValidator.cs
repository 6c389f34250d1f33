/*
 * Validates a signed XML container and reports problems through Return with codes 220 to 224. The
 * structural checks come first: the XML must parse and must have a declaration. When the provider
 * verifies with its CSP, a signing time and a signer certificate must also be present. The
 * signature is then checked by the crypto core against the acceptable codes.
 */
using com.aldalin.brasalor.CryptoCore.Core;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.XmlContainers;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Validators
{
	public class SignedXmlDocumentValidator : Commons.Validation.HasValidationResults
	{
		private ICryptoCore CryptoCore { get; set; }
		private IAcceptableMessageCodesProvider AcceptableMessageCodesProvider { get; set; }
		private bool IsHTMLReturnMode { get; set; }

		public SignedXmlDocumentValidator(ICryptoCore cryptoCore, IAcceptableMessageCodesProvider acceptableMessageCodesProvider)
		{
			this.CryptoCore = cryptoCore;
			this.AcceptableMessageCodesProvider = acceptableMessageCodesProvider;
			this.IsHTMLReturnMode = false;
		}

		/// <summary>
		/// Returns the same instance for chaining; call it before Validate to get &lt;br/&gt; line
		/// breaks in the 224 message.
		/// </summary>
		public SignedXmlDocumentValidator HTMLReturnMode()
		{
			this.IsHTMLReturnMode = true;
			return this;
		}

		public void Validate(SignedXmlDocument signedDocument)
		{
			if (signedDocument.ToXmlDocument().IsEmpty())
			{
				this.Return(220, "Переданный XML не верно сформирован и не может быть распознан");
			}

			if (signedDocument.DoesNotHaveXmlDeclaration())
			{
				this.Return(221, "Переданный XML не содержит заголовок");
			}

			if (this.CryptoCore.CryptoProvider.Parameters.UseCSPToVerifyData)
			{
				if (signedDocument.GetSignatureDateTimeContext().NotFound())
				{
					this.Return(222, "В переданном XML не обнаружена информация о дате и времени подписания");
				}

				if (signedDocument.ExtractSignatureCertificate().NotFound())
				{
					this.Return(223, "В переданном XML не обнаружена информация о сертификате подписчика");
				}
			}


			// The codes are fetched once, so the correction and the acceptance test below use the
			// same array.
			var acceptableCodes = this.AcceptableMessageCodesProvider.GetAcceptableCodes();

			// The result is adjusted by the acceptable codes before it is tested, so only problems
			// outside that list lead to code 224.
			var result = this.CryptoCore.CheckSignedContainer(signedDocument, acceptableCodes).CorrectWithAcceptableCodes(acceptableCodes);

			if (result.IsNotAcceptable(acceptableCodes))
			{
				var message = this.IsHTMLReturnMode
					? string.Format("Переданный XML не прошёл валидацию подписи.<br/>Подробности: {0}", result.ToStringHTML())
					: string.Format("Переданный XML не прошёл валидацию подписи.\r\nПодробности: {0}", result);

				this.Return(224, result, message);
			}
		}
	}
}
