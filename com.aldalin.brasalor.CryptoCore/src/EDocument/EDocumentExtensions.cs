/*
 * Wraps raw report bytes in an e-document built by EDocumentCreator under the given file name,
 * then serializes that document back to bytes in the chosen encoding. The overload without an
 * encoding uses UTF-8.
 */
using System.Text;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;

namespace com.aldalin.brasalor.CryptoCore.EDocument {
    public static class EDocumentExtensions {
        public static byte[] ConvertToEdocFile(this byte[] reportData, string fileName, Encoding encoding) {
            var eDocumentCreator = new EDocumentCreator();
            var eDocument = eDocumentCreator.CreateEDocument(reportData, fileName);

            return eDocument.GetBytes(encoding);
        }

        public static byte[] ConvertToEdocFile(this byte[] reportData, string fileName) {
            return reportData.ConvertToEdocFile(fileName, Encoding.UTF8);
        }
    }
}
