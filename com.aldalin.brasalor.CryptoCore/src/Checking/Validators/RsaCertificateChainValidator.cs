/*
 * Judges an RSA certificate by building an X509Chain at the document's time, without revocation
 * checking, and keeping only the combined status flags and the issuer it found. Issuer and
 * expiration answers come from those flags, revocation is asked of RevocationHelper with the
 * certificate and that issuer, and authority comes from the key usage. Validate must run before
 * any Check method, since they read the state it stores.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;

namespace com.aldalin.brasalor.CryptoCore.Checking.Validators
{
    /// <summary>
    /// Checks an RSA certificate with the framework's X509Chain at the document's time (issuer,
    /// expiration), its CRL distribution points (revocation, with the lists signed by the issuer that
    /// the chain found) and its key usage (authority).
    /// </summary>
    public class RsaCertificateChainValidator : CertificateChainValidator
    {
        /// <summary>
        /// Union of every status flag seen while building the chain; set by Validate.
        /// </summary>
        private X509ChainStatusFlags chainStatus;
        private X509Certificate2 issuer;

        public override void Validate(X509Certificate2 certificate, DateTime dateTimeContext)
        {
            base.Validate(certificate, dateTimeContext);

            // The chain does not check revocation, which is left to CheckRevocationValid;
            // VerificationTime makes NotTimeValid refer to the signing time rather than now.
            var chain = new X509Chain
            {
                ChainPolicy =
                {
                    RevocationMode = X509RevocationMode.NoCheck,
                    VerificationTime = dateTimeContext
                }
            };
            // The boolean result of Build is ignored; the outcome is read only from the status
            // flags below.
            chain.Build(certificate);
            // Flags of every chain element and of the chain itself are ORed, so a problem on any
            // certificate counts: an issuer expired at the document's time sets NotTimeValid and
            // fails the signer's expiration check.
            chainStatus = chain.ChainElements.ToList().SelectMany(x => x.Statuses()).Concat(chain.ChainStatus)
                .Aggregate(X509ChainStatusFlags.NoError, (flags, status) => flags | status.Status);
            // Element 0 is the certificate itself and element 1 its issuer; a chain of one element
            // leaves issuer null for RevocationHelper.
            issuer = chain.ChainElements.Count > 1 ? chain.ChainElements[1].Certificate : null;
        }

        public override ItemCheckingResult CheckIssuerValid()
        {
            if (!DoesNeedCheckIssuer()) return new ItemCheckingResult(StatusCodes.OK);
            // A broken certificate signature fails outright and is checked first; a missing or
            // untrusted root only warns.
            if (chainStatus.HasFlag(X509ChainStatusFlags.NotSignatureValid))
                return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateSignatureNotValid, "Подпись сертификата признана не валидной");
            if (chainStatus.HasFlag(X509ChainStatusFlags.UntrustedRoot) || chainStatus.HasFlag(X509ChainStatusFlags.PartialChain))
                return new ItemCheckingResult(StatusCodes.WARNING, MessageCodesRepository.RootCertificateNotFound, "Не смогли найти доверенного корневого сертификата");
            return new ItemCheckingResult(StatusCodes.OK);
        }

        public override ItemCheckingResult CheckExpirationValid()
        {
            if (DoesNeedCheckExpiration() && chainStatus.HasFlag(X509ChainStatusFlags.NotTimeValid))
                return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateExparationTimeNotValid, "На момент подписания документа срок действия сертификата истек или не наступил");
            return new ItemCheckingResult(StatusCodes.OK);
        }

        public override ItemCheckingResult CheckRevocationValid()
        {
            if (!DoesNeedCheckRevocation()) return new ItemCheckingResult(StatusCodes.OK);
            switch (new RevocationHelper(Certificate, issuer).CheckCertificateRevocation())
            {
                case X509ChainStatusFlags.Revoked:
                    return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateRevocated, "На момент подписания документа сертификат был отозван");
                case X509ChainStatusFlags.NoError:
                    return new ItemCheckingResult(StatusCodes.OK);
                // Any flag other than Revoked or NoError from RevocationHelper gives a warning of
                // unknown status, not a failure.
                default:
                    return new ItemCheckingResult(StatusCodes.WARNING, MessageCodesRepository.CertificateRevocationUnknown, "Не смогли произвести проверку отзыва для сертификата");
            }
        }

        public override ItemCheckingResult CheckAuthorityValid()
        {
            if (DoesNeedCheckAuthority() && Certificate.DoesNotHasUsageFlag(X509KeyUsageFlags.DigitalSignature))
                return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateUsageHasNotDigitalSignature, "Сертификат не предназначен для подписи");
            return new ItemCheckingResult(StatusCodes.OK);
        }
    }
}
