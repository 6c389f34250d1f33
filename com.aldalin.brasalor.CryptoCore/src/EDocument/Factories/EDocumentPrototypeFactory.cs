/*
 * Builds an EDocumentPrototype either from a file on disk or from bytes that arrive with a file
 * name. Both paths take the name without its extension and the content type from
 * ContentTypeProvider, which depends only on the file's extension. One provider instance, created
 * in the constructor, serves both paths.
 */
using System;
using System.IO;
using com.aldalin.brasalor.CryptoCore.Helpers;

namespace com.aldalin.brasalor.CryptoCore.EDocument.Factories
{
    public class EDocumentPrototypeFactory
    {
        private readonly ContentTypeProvider contentTypeProvider;

        public EDocumentPrototypeFactory()
        {
            contentTypeProvider = new ContentTypeProvider();
        }
        public EDocumentPrototype Create(String documentPath)
        {
            var documentName = Path.GetFileNameWithoutExtension(documentPath);
            var documentContentType = contentTypeProvider.GetForFileName(documentPath);
            // The whole file is read into memory; a missing file or unreadable path throws here,
            // after name and type are already computed.
            var contentData = File.ReadAllBytes(documentPath);

            return new EDocumentPrototype
                       {
                           Name = documentName,
                           Content = new Content
                                         {
                                             Data = contentData,
                                             Type = documentContentType,      
                                         },
                       };
        }
        /// <summary>
        /// Nothing is read from disk here; fileName only supplies the name and the extension, so it
        /// need not exist.
        /// </summary>
        public EDocumentPrototype Create(byte[] contentData, String fileName)
        {
            return new EDocumentPrototype
            {
                Name = Path.GetFileNameWithoutExtension(fileName),
                Content = new Content
                {
                    Data = contentData,
                    Type = contentTypeProvider.GetForFileName(fileName)
                }
            };
        }
    }
}
