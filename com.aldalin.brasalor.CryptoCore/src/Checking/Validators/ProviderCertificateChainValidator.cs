using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;

namespace com.aldalin.brasalor.CryptoCore.Checking.Validators
{
    /// <summary>
    /// Judges a certificate by the provider's VerifyCertificate, like the IolaCOM validator: the
    /// provider's error code goes to the check it belongs to (2x and 60 issuer, 4x expiration, 5x
    /// revocation); a failure without a code (a message) is reported on revocation as status
    /// unknown. Authority comes from the key usage.
    /// </summary>
    public abstract class ProviderCertificateChainValidator : CertificateChainValidator
    {
        private CertificateValidationResult providerResult;

        public override void Validate(X509Certificate2 certificate, DateTime dateTimeContext)
        {
            base.Validate(certificate, dateTimeContext);
            providerResult = CryptoProvider.VerifyCertificate(Certificate, dateTimeContext);
        }

        public override ItemCheckingResult CheckIssuerValid()
        {
            if (DoesNeedCheckIssuer() && providerResult.ErrorCode == MessageCodesRepository.X509ChainBuildFailed)
                return ItemCheckingResultTemplates.X509ChainBuildFailed;
            return DoesNeedCheckIssuer() ? FromProviderCode(20, 30, "Сертификат издателя не прошёл проверку") : new ItemCheckingResult(StatusCodes.OK);
        }

        public override ItemCheckingResult CheckExpirationValid()
        {
            return DoesNeedCheckExpiration() ? FromProviderCode(40, 50, "На момент подписания документа срок действия сертификата истек или не наступил") : new ItemCheckingResult(StatusCodes.OK);
        }

        public override ItemCheckingResult CheckRevocationValid()
        {
            if (!DoesNeedCheckRevocation()) return new ItemCheckingResult(StatusCodes.OK);
            if (providerResult.ErrorCode == 0 && !providerResult.CertificateValid)
                return new ItemCheckingResult(StatusCodes.WARNING, MessageCodesRepository.CertificateRevocationUnknown, "Не смогли произвести проверку отзыва для сертификата: " + providerResult.Message);
            return FromProviderCode(50, 60, "На момент подписания документа сертификат был отозван");
        }

        public override ItemCheckingResult CheckAuthorityValid()
        {
            if (DoesNeedCheckAuthority() && Certificate.DoesNotHasUsageFlag(X509KeyUsageFlags.DigitalSignature))
                return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateUsageHasNotDigitalSignature, "Сертификат не предназначен для подписи");
            return new ItemCheckingResult(StatusCodes.OK);
        }

        private ItemCheckingResult FromProviderCode(int from, int to, string message)
        {
            var code = providerResult.ErrorCode;
            return code >= from && code < to
                ? new ItemCheckingResult(StatusCodes.FAILED, code, message)
                : new ItemCheckingResult(StatusCodes.OK);
        }
    }

    /// <summary>Certificates of the Kalkan provider, checked by its VerifyCertificate (CRL).</summary>
    public class KalkanCertificateChainValidator : ProviderCertificateChainValidator
    {
    }

    /// <summary>Certificates of the JCE providers, checked by the Java provider's VerifyCertificate.</summary>
    public class JceCertificateChainValidator : ProviderCertificateChainValidator
    {
    }
}
