/*
 * Wraps an XML string. Line breaks are decoded first, the result is kept as text and parsed into
 * an XmlDocument without a resolver. If the XML cannot be parsed, the document stays null, and
 * HasXmlDeclaration and GetValue then return false or null, while ToXmlString still returns the
 * text.
 */
using System;
using System.IO;
using System.Xml;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.XmlContainers {
    public class XmlContainer {
        protected readonly string xmlString;
        protected readonly XmlDocument xmlDocument;

        public XmlContainer(string sourceXml) {
            try {
                xmlString = sourceXml.DecodeLineBreaks();

                var stringReader = new StringReader(xmlString);
                var xmlTextReader = new XmlTextReader(stringReader);
                // With no resolver, the DTDs and external entities that the XML references are not
                // fetched.
                xmlTextReader.XmlResolver = null;

                xmlDocument = new XmlDocument();
                xmlDocument.Load(xmlTextReader);
            } catch(XmlException) {
                xmlDocument = null;
            }
        }

        public bool HasXmlDeclaration() {
            if (xmlDocument.IsEmpty()) {
                return false;
            }

            return xmlDocument.FirstChild is XmlDeclaration;
        }

        public bool DoesNotHaveXmlDeclaration() {
            return !HasXmlDeclaration();
        }

        public string ToXmlString() {
            return xmlString;
        }

        public XmlDocument ToXmlDocument() {
            return xmlDocument;
        }

        /// <summary>
        /// A missing node gives a null value, and that null, like a value in the wrong format,
        /// comes back as null through the catch.
        /// </summary>
        protected DateTime? GetDateTimeValue(string nodeName, string format) {
            try {
                return DateTimeHelper.ParseStringInvariant(GetValue(nodeName), format);
            } catch (System.Exception) {
                return null;
            }
        }

        protected string GetValue(string nodeName) {
            if (xmlDocument.IsEmpty()) {
                return null;
            }

            // The match is on the qualified name, so a prefixed element such as ns:actionName does
            // not match actionName. The first match in document order wins.
            XmlNodeList nodes = xmlDocument.GetElementsByTagName(nodeName);
            if (nodes.Count == 0) {
                return null;
            }
            
            // InnerText joins the text of every descendant, so an element with child elements
            // yields their text run together.
            return nodes[0].InnerText;
        }
    }
}
