using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.Checking;

namespace com.aldalin.brasalor.CryptoCore.Principal
{
    /// <summary>
    /// One crypto provider (OpenSSL, IolaCOM, VipNet, Kalkan, JCE, DosTekCloud or the stub).
    /// </summary>
    public interface ICryptoServiceProvider
    {
        ICryptoServiceProvider Init(CryptoParameters parameters);

        string SignXml(string sourceXml);

        string SignXml(string sourceXml, X509Certificate2 certificate);

        string SignXml(string sourceXml, X509Certificate2 certificate, string digestMethod, string signatureMethod);

        string SignData(string sourceData);

        string SignData(string sourceData, X509Certificate2 certificate);

        bool VerifyXml(string sourceXml);

        bool VerifyData(string signature, string sourceData, X509Certificate2 certificate);

        bool IsInstalled();

        bool IsVerifyDataModeOn();

        X509Certificate2 ExportDefaultCertificate();

        CertificateValidationResult VerifyCertificate(X509Certificate2 certificate, DateTime dateTimeContext);

        bool CheckPassword(string password);

        ICryptoParametersValidator GetParametersValidator();
    }

    /// <summary>
    /// Checks a provider's settings before it signs; throws when one is missing.
    /// </summary>
    public interface ICryptoParametersValidator
    {
        void Validate(CryptoParameters parameters);
    }

    /// <summary>
    /// Tells whether a provider is installed on this machine.
    /// </summary>
    public interface IProviderInstallation
    {
        string ProviderName { get; }

        bool CheckInstallation(string minVersion);
    }
}
