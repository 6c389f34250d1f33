using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using com.aldalin.brasalor.CryptoCore.Providers;

namespace com.aldalin.brasalor.CryptoCore.EDocument.Factories
{
    /// <summary>
    /// Makes the signed EDocument XML of a prototype.
    /// </summary>
    public class EDocumentFactory
    {
        private ICryptoProvider CryptoProvider { get; set; }

        public EDocumentFactory(ICryptoProvider cryptoProvider)
        {
            CryptoProvider = cryptoProvider;
        }

        /// <summary>Stamps the signing time (now), serialises the prototype and signs it with the provider.</summary>
        public string Create(EDocumentPrototype prototype)
        {
            prototype.SetSigningDateTime(DateTime.Now);

            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    new XmlSerializer(typeof(EDocumentPrototype)).Serialize(writer, prototype);
                }

                return CryptoProvider.SignXml(Encoding.UTF8.GetString(stream.ToArray()));
            }
        }
    }
}
