namespace com.aldalin.brasalor.CryptoCore.Helpers.Extensions
{
    using System.Xml;

    /// <summary>
    /// SignedXML extensions.
    /// </summary>
    public static class SignedXMLExtensions
    {
        /// <summary>
        /// Возвращает значение InnerText для заданного пути.
        /// </summary>
        /// <param name="sourceXml">Исходная строка XML.</param>
        /// <param name="xpath">Xpath к интересующему узлу.</param>
        /// <returns>InnerText интересующего узла.</returns>
        public static string GetNodeInnerText(this string sourceXml, string xpath)
        {
            // Throws if sourceXml is not well-formed XML. Returns null when no node matches;
            // otherwise returns the text of the first match with all its descendants.
            var xmlDocument = new XmlDocument();

            xmlDocument.LoadXml(sourceXml);

            var xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);

            // Only the "ds" prefix is registered, so a path may use "ds:" for XML-DSig elements
            // but no other prefix.
            xmlNamespaceManager.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");

            var xmlNode = xmlDocument.SelectSingleNode(xpath, xmlNamespaceManager);

            return xmlNode != null ? xmlNode.InnerText : null;
        }
    }
}
