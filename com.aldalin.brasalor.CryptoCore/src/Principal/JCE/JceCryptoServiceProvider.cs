/*
 * Delegates every signing and verification call to one Java provider object obtained in Init,
 * which must run first; before it javaProvider is null. The overloads taking a certificate, digest
 * or signature method ignore them and sign with the provider's own key. Certificates go to Java as
 * raw DER bytes and times as milliseconds since the Unix epoch.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet;
using kz.aldalin.jce.provider;

namespace com.aldalin.brasalor.CryptoCore.Principal.JCE
{
    /// <summary>
    /// Providers "OpenSSLJCE", "IolaJCE", "VipNetJCE", "KalkanJCE": a Java crypto provider reached
    /// through jni4net, one provider object per key set.
    /// </summary>
    public class JceCryptoServiceProvider : ICryptoServiceProvider
    {
        private JceCryptoProvider javaProvider;

        public CryptoParameters Parameters { get; set; }

        public ICryptoServiceProvider Init(CryptoParameters parameters)
        {
            Parameters = parameters;
            // Parameters is assigned first because GetParametersValidator reads it; settings are
            // checked only when signing is on, and a null validator is skipped.
            if (parameters.UseCSPToSignData) GetParametersValidator()?.Validate(parameters);
            // The bridge is initialized from the parameters before a provider object is requested
            // for them.
            BridgeManager.Initialize(parameters);
            javaProvider = BridgeObjectManager.GetInstance(parameters);
            return this;
        }

        public string SignXml(string sourceXml)
        {
            return javaProvider.signXml(sourceXml);
        }

        public string SignXml(string sourceXml, X509Certificate2 certificate)
        {
            return SignXml(sourceXml);
        }

        /// <summary>
        /// Certificate, digestMethod and signatureMethod are all ignored.
        /// </summary>
        public string SignXml(string sourceXml, X509Certificate2 certificate, string digestMethod, string signatureMethod)
        {
            return SignXml(sourceXml);
        }

        public string SignData(string sourceData)
        {
            return javaProvider.signData(sourceData);
        }

        public string SignData(string sourceData, X509Certificate2 certificate)
        {
            return SignData(sourceData);
        }

        public bool VerifyXml(string sourceXml)
        {
            return javaProvider.verifyXml(sourceXml);
        }

        public bool VerifyData(string signature, string sourceData, X509Certificate2 certificate)
        {
            return javaProvider.verifyData(signature, sourceData, certificate.RawData);
        }

        public bool IsInstalled()
        {
            return javaProvider.isInstalled();
        }

        public bool IsVerifyDataModeOn()
        {
            // Answered from the settings, not by the Java side.
            return Parameters.UseCSPToVerifyData;
        }

        public X509Certificate2 ExportDefaultCertificate()
        {
            return new X509Certificate2(javaProvider.exportDefaultCertificate());
        }

        public CertificateValidationResult VerifyCertificate(X509Certificate2 certificate, DateTime dateTimeContext)
        {
            // Local times are first converted to UTC; one minute past the epoch gives 60000.
            var time = (long)(dateTimeContext.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            // The Java answer becomes a CertificateValidationResult, whose ErrorCode
            // ProviderCertificateChainValidator maps to checks.
            return new CertificateValidationResult(javaProvider.verifyCertificate(certificate.RawData, time));
        }

        public bool CheckPassword(string password)
        {
            return javaProvider.checkPassword(password);
        }

        /// <summary>The ViPNet JCE key containers need their settings; the other JCE providers have no validator.</summary>
        public ICryptoParametersValidator GetParametersValidator()
        {
            // Only the ViPNet JCE provider has a settings validator; Init skips the check for the
            // others.
            return CryptoProviderType.IsCryptoProviderVipNetJCE(Parameters.Provider) ? new VipNetJceCryptoParametersValidator() : null;
        }
    }
}
