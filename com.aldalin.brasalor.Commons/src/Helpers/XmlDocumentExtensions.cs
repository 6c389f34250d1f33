using System.Xml;
using System;
using System.IO;

namespace com.aldalin.brasalor.Commons.Helpers
{
    /// <summary>
    /// Extensões de <see cref="XmlDocument"/> e seus derivados
    /// </summary>
    public static class XmlDocumentExtensions
    {
        /// <summary>
        /// Carrega uma string XML válida em um objeto <see cref="XmlDocument"/>, para ser manuseada
        /// </summary>
        /// <param name="preloadConfiguration">Realiza configurações no objeto <see cref="XmlDocument"/> após criado e antes de carregar o XML</param>
        /// <param name="source">String contendo o XML válido</param>
        /// <returns>XML em forma de <see cref="XmlDocument"/></returns>
        public static XmlDocument ToXmlDocument(this string source, Action<XmlDocument> preloadConfiguration = null)
        {
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched during LoadXml. The
            // callback below runs afterwards and can set a resolver again.
            doc.XmlResolver = null;

            // This runs before loading, so settings such as PreserveWhitespace affect parsing.
            preloadConfiguration?.Invoke(doc);

            try
            {
                // Malformed text yields null instead of an exception. Other exception types still
                // propagate.
                doc.LoadXml(source);

                return doc;
            }
            catch (XmlException) { return null; }
        }

        /// <summary>
        /// Converte o <see cref="XmlDocument"/> para uma string de texto
        /// </summary>
        /// <param name="source">XML no objeto <see cref="XmlDocument"/></param>
        /// <returns>Conteúdo de XML no formato de string</returns>
        public static string ConvertToString(this XmlDocument source)
        {
            using (var stWriter = new StringWriter())
            {
                // The XmlWriter is disposed before the text is read, which flushes its buffered
                // output into the StringWriter.
                using (var xmlWriter = XmlWriter.Create(stWriter))
                {
                    source.WriteTo(xmlWriter);
                }
                return stWriter.ToString();
            }
        }
    }
}
