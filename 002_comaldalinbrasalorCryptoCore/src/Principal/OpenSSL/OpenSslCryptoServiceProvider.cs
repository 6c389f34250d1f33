using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.Helpers;

namespace com.aldalin.brasalor.CryptoCore.Principal.OpenSSL
{
    /// <summary>
    /// Provider "OpenSSL": RSA signing with the PKCS#12 key container (made with the openssl tool)
    /// at KeystorePath + DefaultKeyUID, opened with DefaultPIN.
    /// </summary>
    public class OpenSslCryptoServiceProvider : RsaCryptoServiceProvider
    {
        public override string SignXml(string sourceXml)
        {
            return SignXml(sourceXml, ExportDefaultCertificate());
        }

        public override string SignData(string sourceData)
        {
            return SignData(sourceData, ExportDefaultCertificate());
        }

        /// <summary>The key container's certificate, with its private key.</summary>
        public override X509Certificate2 ExportDefaultCertificate()
        {
            return OpenKeyContainer(Parameters.DefaultPIN);
        }

        /// <summary>True when the password opens the key container.</summary>
        public override bool CheckPassword(string password)
        {
            try
            {
                return OpenKeyContainer(password).HasPrivateKey;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        private X509Certificate2 OpenKeyContainer(string password)
        {
            return new X509Certificate2(new CertificatePathHelper().GetCertificatePath(Parameters), password, X509KeyStorageFlags.Exportable);
        }
    }
}
