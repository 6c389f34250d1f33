using System;
using System.Security.Cryptography.X509Certificates;

namespace com.aldalin.brasalor.CryptoCore.XmlContainers
{
    /// <summary>
    /// A signed request or document: the signed form, the original, the signer's certificate and
    /// the signing time.
    /// </summary>
    public interface ISignedDocument
    {
        string GetSignedDocument();

        string GetOriginalDocument();

        X509Certificate2 ExtractSignatureCertificate();

        DateTime? GetSignatureDateTimeContext();
    }
}
