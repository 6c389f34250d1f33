/*
 * Checks a certificate through CryptoProvider and answers the per-item chain checks from what that
 * check reports. Validate must run before any Check method, because it fills the shared log
 * parser. It calls the base validator first, then verifies the stored Certificate at the given
 * moment, and parses the returned message only when the certificate is invalid. The issuer,
 * revocation and expiration checks read their answers from the parser. When that check is switched
 * off or nothing was parsed, they report OK. The authority check ignores the parser and tests the
 * certificate's key usage flags directly.
 */
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Helpers;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using System.Security.Cryptography.X509Certificates;
using System;

namespace com.aldalin.brasalor.CryptoCore.Checking.Validators
{
    public class IolaCOMCertificateChainValidator : CertificateChainValidator
    {
        /// <summary>
        /// Stays unparsed when the certificate passed verification, so GetExecutionLogParsed
        /// returns false and the item checks fall back to OK.
        /// </summary>
        private readonly ValidateDocExecutionLogParser validationLogParser = new ValidateDocExecutionLogParser();

        public override void Validate(X509Certificate2 certificate, DateTime dateTimeContext)
        {
            base.Validate(certificate, dateTimeContext);

            // Verifies the Certificate member rather than the certificate argument, so it relies
            // on what base.Validate left in place.
            CertificateValidationResult certificateValidationResult = CryptoProvider.VerifyCertificate(Certificate, dateTimeContext);

            if (!certificateValidationResult.CertificateValid)
            {
                validationLogParser.Parse(certificateValidationResult.Message);
            }
        }

        public override ItemCheckingResult CheckIssuerValid()
        {
            // OK is returned both when the issuer check is disabled and when no failure message
            // was parsed; only a parsed failure yields the parser's own verdict.
            if (!DoesNeedCheckIssuer() || !validationLogParser.GetExecutionLogParsed()) return new ItemCheckingResult(StatusCodes.OK);
            return validationLogParser.GetIssuerValid();
        }

        public override ItemCheckingResult CheckRevocationValid()
        {
            if (!DoesNeedCheckRevocation() || !validationLogParser.GetExecutionLogParsed()) return new ItemCheckingResult(StatusCodes.OK);
            return validationLogParser.GetRevocationValid();
        }

        public override ItemCheckingResult CheckExpirationValid()
        {
            if (!DoesNeedCheckExpiration() || !validationLogParser.GetExecutionLogParsed()) return new ItemCheckingResult(StatusCodes.OK);
            return validationLogParser.GetExpirationValid();
        }

        public override ItemCheckingResult CheckAuthorityValid()
        {
            if (DoesNeedCheckAuthority())
            {
                // A certificate without the DigitalSignature key usage fails with its own message
                // code, which CorrectWithAcceptableCodes can later match.
                if (Certificate.DoesNotHasUsageFlag(X509KeyUsageFlags.DigitalSignature))
                    return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateUsageHasNotDigitalSignature, "Сертификат не предназначен для подписи");
            }
            return new ItemCheckingResult(StatusCodes.OK);
        }
    }
}
