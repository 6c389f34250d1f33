using System;
using System.Security.Cryptography.X509Certificates;

namespace com.aldalin.brasalor.CryptoCore.Helpers.Extensions
{
    public static class SignedXmlCertificateExtensions
    {
        /// <summary>The first ds:X509Certificate of the signed XML; null when it has none.</summary>
        public static X509Certificate2 GetCertificate(this string signedXml)
        {
            var certificate = signedXml.GetNodeInnerText("//ds:X509Certificate");
            return certificate == null ? null : new X509Certificate2(Convert.FromBase64String(certificate));
        }
    }
}
