/*
 * Lists the root certificate files (*.cer, top folder only) in the CA store folder, throwing
 * DirectoryNotFoundException when the folder is missing and FileNotFoundException when it holds
 * none.
 */
using System.IO;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;

namespace com.aldalin.brasalor.CryptoCore.Helpers
{
    public static class RootCertificateHelper
    {
        public static string[] GetPaths(string caStorePath)
        {
            if (!Directory.Exists(caStorePath))
            {
                var message = "Папка с корнивыми сертификатами не найдена. Путь '{0}' не существут.";
                throw new DirectoryNotFoundException(message.FillWith(caStorePath));
            }
            string[] rootCertList = Directory.GetFiles(caStorePath, "*.cer");
            if (rootCertList.Length > 0) return rootCertList;
            var errMessage = "В папке '{0}' отсутствуют корнивые сертификаты.";
            throw new FileNotFoundException(errMessage.FillWith(caStorePath));
        }
    }
}
