/*
 * Derives a content-type label by wrapping the file's extension in brackets: "report.pdf" gives
 * "[.pdf]", and a name without an extension gives "[]".
 */
using System;
using System.IO;

namespace com.aldalin.brasalor.CryptoCore.Helpers
{
    public class ContentTypeProvider
    {
        public String GetForFileName(String fileName)
        {
            String fileNameExtension = Path.GetExtension(fileName);
            return GetForExtension(fileNameExtension);
        }

        public string GetForExtension(string extension)
        {
            return String.Format("[{0}]", extension);
        }
    }
}
