using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using com.aldalin.brasalor.CryptoCore.Helpers;

namespace com.aldalin.brasalor.CryptoCore.Checking
{
    /// <summary>
    /// Local cache of downloaded certificate revocation lists (in the temporary folder).
    /// </summary>
    public static class CertificateRevocationListStore
    {
        private static readonly string CacheFolder = Path.Combine(Path.GetTempPath(), "CryptoCoreCrl");

        /// <summary>
        /// The path of the CRL from the URL, downloaded on the first request; an empty download
        /// is not kept and raises an exception.
        /// </summary>
        public static string GetCrlFilePath(string url)
        {
            lock (typeof(CertificateRevocationListStore))
            {
                byte[] hash;
                using (var md5 = MD5.Create())
                {
                    hash = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
                }

                var path = Path.Combine(CacheFolder, BitConverter.ToString(hash).Replace("-", "") + ".crl");
                if (!File.Exists(path))
                {
                    var data = FileDownloader.DownloadFile(url);
                    if (data.Length == 0)
                    {
                        throw new IOException("Не удалось загрузить список отозванных сертификатов: " + url);
                    }

                    Directory.CreateDirectory(CacheFolder);
                    File.WriteAllBytes(path, data);
                }

                return path;
            }
        }
    }
}
