using System;
using System.Collections.Generic;
using System.IO;
using com.aldalin.brasalor.CryptoCore.Helpers;

namespace com.aldalin.brasalor.CryptoCore.Checking
{
    /// <summary>
    /// Local cache of downloaded certificate revocation lists: each URL is downloaded once per
    /// process into a file of the temporary folder.
    /// </summary>
    public static class CertificateRevocationListStore
    {
        private static readonly string CacheFolder = Path.Combine(Path.GetTempPath(), "CryptoCoreCrl");

        private static readonly IDictionary<string, string> CrlFiles = new Dictionary<string, string>();

        /// <summary>
        /// The path of the CRL from the URL, downloaded on the first request; an empty download
        /// is not kept and raises an exception.
        /// </summary>
        public static string GetCrlFilePath(string url)
        {
            lock (CrlFiles)
            {
                string path;
                if (!CrlFiles.TryGetValue(url, out path))
                {
                    var data = FileDownloader.DownloadFile(url);
                    if (data.Length == 0)
                    {
                        throw new IOException("Не удалось загрузить список отозванных сертификатов: " + url);
                    }

                    Directory.CreateDirectory(CacheFolder);
                    path = Path.Combine(CacheFolder, Guid.NewGuid().ToString("N") + ".crl");
                    File.WriteAllBytes(path, data);
                    CrlFiles[url] = path;
                }

                return path;
            }
        }
    }
}
