/*
 * Callers pass settings to Init and get back a provider, so the call can be chained; they then
 * sign and verify XML or plain data, check a certificate at a given time, export the default
 * certificate and test a password.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.Principal;

namespace com.aldalin.brasalor.CryptoCore.Providers
{
    /// <summary>
    /// The configured crypto provider as the rest of the part uses it.
    /// </summary>
    public interface ICryptoProvider
    {
        CryptoParameters Parameters { get; set; }

        ICryptoProvider Init(CryptoParameters parameters);

        string SignXml(string sourceXml);

        string SignData(string sourceData);

        bool VerifyXml(string signedXml);

        /// <summary>
        /// Checks the signature over the data against the certificate given.
        /// </summary>
        bool VerifyData(string signature, string sourceData, X509Certificate2 certificate);

        bool IsInstalled();

        bool IsVerifyDataModeOn();

        X509Certificate2 ExportDefaultCertificate();

        CertificateValidationResult VerifyCertificate(X509Certificate2 certificate, DateTime dateTimeContext);

        bool CheckPassword(string password);
    }
}
