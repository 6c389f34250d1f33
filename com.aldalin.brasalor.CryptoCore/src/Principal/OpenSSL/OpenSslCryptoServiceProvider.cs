using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.Helpers;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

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
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Read with BouncyCastle, which also knows the PBES2/AES containers that OpenSSL 3 writes
        /// by default, and handed to X509Certificate2 re-encrypted with the PKCS#12 algorithms that
        /// every framework reads (Mono's own reader does not know PBES2).
        /// </summary>
        private X509Certificate2 OpenKeyContainer(string password)
        {
            var pin = (password ?? "").ToCharArray();
            using (var file = File.OpenRead(new CertificatePathHelper().GetCertificatePath(Parameters)))
            using (var copy = new MemoryStream())
            {
                new Pkcs12Store(file, pin).Save(copy, pin, new SecureRandom());
                return new X509Certificate2(copy.ToArray(), password, X509KeyStorageFlags.Exportable);
            }
        }
    }
}
