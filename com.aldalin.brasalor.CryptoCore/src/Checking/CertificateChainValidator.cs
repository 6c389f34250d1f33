using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Providers;

namespace com.aldalin.brasalor.CryptoCore.Checking
{
    /// <summary>
    /// Checks a signer's certificate at the document's time: issuer, authority (key usage),
    /// expiration and revocation. A check whose codes are all acceptable is not run.
    /// </summary>
    public abstract class CertificateChainValidator
    {
        private bool doesNeedCheckIssuer;
        private bool doesNeedCheckRevocation;
        private bool doesNeedCheckExpiration;
        private bool doesNeedCheckAuthority;

        /// <summary>The provider whose VerifyCertificate the validator may ask.</summary>
        public ICryptoProvider CryptoProvider { get; set; }

        /// <summary>Codes that the caller accepts; their checks are skipped.</summary>
        public int[] AcceptableCodes { get; set; }

        public X509Certificate2 Certificate { get; protected set; }

        public virtual void Validate(X509Certificate2 certificate, DateTime dateTimeContext)
        {
            Certificate = certificate;
            doesNeedCheckIssuer = MessageCodesRepository.DoesCheckIssuerValid(AcceptableCodes);
            doesNeedCheckRevocation = MessageCodesRepository.DoesCheckRevocation(AcceptableCodes);
            doesNeedCheckExpiration = MessageCodesRepository.DoesCheckExpirationValid(AcceptableCodes);
            doesNeedCheckAuthority = MessageCodesRepository.DoesCheckAuthorityValid(AcceptableCodes);
        }

        protected bool DoesNeedCheckIssuer() { return doesNeedCheckIssuer; }

        protected bool DoesNeedCheckRevocation() { return doesNeedCheckRevocation; }

        protected bool DoesNeedCheckExpiration() { return doesNeedCheckExpiration; }

        protected bool DoesNeedCheckAuthority() { return doesNeedCheckAuthority; }

        public abstract ItemCheckingResult CheckIssuerValid();

        public abstract ItemCheckingResult CheckRevocationValid();

        public abstract ItemCheckingResult CheckExpirationValid();

        public abstract ItemCheckingResult CheckAuthorityValid();
    }

    /// <summary>
    /// Codes of a provider's certificate verification (<see cref="CertificateValidationResult.ErrorCode"/>).
    /// </summary>
    public static class CertificationChainValidationResult
    {
        public const int CertificateIsNotVerified = MessageCodesRepository.X509ChainBuildFailed;

        public const int UnreliableSignature = MessageCodesRepository.CertificateSignatureNotValid;
    }
}
