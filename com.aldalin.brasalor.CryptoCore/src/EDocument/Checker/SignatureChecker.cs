/*
 * Produces five check results for a signed document: signature validity, then the signer
 * certificate's issuer, authority, expiration and revocation. Each of the two stages catches its
 * own exceptions, logs them and writes failure results, so a broken signature does not stop the
 * certificate checks. The acceptable codes both switch validator checks off and adjust the final
 * result.
 */
using System;
using com.aldalin.brasalor.Commons.Logging;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.Providers;
using com.aldalin.brasalor.CryptoCore.XmlContainers;

namespace com.aldalin.brasalor.CryptoCore.EDocument.Checker
{
    /// <summary>
    /// Checks a signed document: its signature through the provider, then the signer's certificate
    /// at the signing time with the validator that fits the certificate.
    /// </summary>
    public class SignatureChecker
    {
        private ICryptoProvider CryptoProvider { get; set; }

        public SignatureChecker(ICryptoProvider cryptoProvider)
        {
            CryptoProvider = cryptoProvider;
        }

        /// <summary>
        /// A document whose signed form is its original (XML with an enveloped signature) is checked
        /// with VerifyXml; otherwise the signed form is the signature of the original (VerifyData).
        /// </summary>
        public SignatureCheckingResult Check(ISignedDocument document, int[] acceptableCodes)
        {
            var result = new SignatureCheckingResult();
            // Extracted outside both try blocks, so an exception here leaves Check instead of
            // becoming a result.
            var certificate = document.ExtractSignatureCertificate();

            try
            {
                var signedDocument = document.GetSignedDocument();
                var valid = signedDocument == document.GetOriginalDocument()
                    ? CryptoProvider.VerifyXml(signedDocument)
                    : CryptoProvider.VerifyData(signedDocument, document.GetOriginalDocument(), certificate);
                result.SignatureValid = valid
                    ? new ItemCheckingResult(StatusCodes.OK)
                    : new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.XMLVerificationFailed, "Подпись документа не верна");
            }
            catch (Exception e)
            {
                // Reported with the same code as a wrong signature, with a text telling that
                // verification itself failed.
                Log.Error(e);
                result.SignatureValid = new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.XMLVerificationFailed, "Подпись документа не удалось проверить");
            }

            try
            {
                // A missing certificate is turned into an exception so the catch below marks all
                // four certificate checks as X509ChainBuildFailed.
                if (certificate == null)
                {
                    throw new ArgumentException("В документе нет сертификата подписчика");
                }

                var validator = new CertificateChainValidatorFactory(CryptoProvider.Parameters).GetValidatorFor(certificate);
                // Provider and codes must be set before Validate: the base Validate reads
                // AcceptableCodes, and the provider-backed validator calls
                // CryptoProvider.VerifyCertificate there.
                validator.CryptoProvider = CryptoProvider;
                validator.AcceptableCodes = acceptableCodes;
                // Without a signing time the certificate is judged at the local current time.
                validator.Validate(certificate, document.GetSignatureDateTimeContext() ?? DateTime.Now);

                // The Check methods read state stored by Validate, so they must come after it.
                result.CertificateIssuerValid = validator.CheckIssuerValid();
                result.CertificateAuthorityValid = validator.CheckAuthorityValid();
                result.CertificateExpirationValid = validator.CheckExpirationValid();
                result.CertificateRevocationValid = validator.CheckRevocationValid();
            }
            catch (Exception e)
            {
                // Overwrites all four results, including any already assigned before the
                // exception.
                Log.Error(e);
                result.CertificateIssuerValid = ItemCheckingResultTemplates.X509ChainBuildFailed;
                result.CertificateAuthorityValid = ItemCheckingResultTemplates.X509ChainBuildFailed;
                result.CertificateExpirationValid = ItemCheckingResultTemplates.X509ChainBuildFailed;
                result.CertificateRevocationValid = ItemCheckingResultTemplates.X509ChainBuildFailed;
            }

            return result.CorrectWithAcceptableCodes(acceptableCodes);
        }
    }
}
