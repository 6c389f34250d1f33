using System;

namespace com.aldalin.brasalor.CryptoCore.XmlContainers
{
    /// <summary>
    /// A signed EDocument (see EDocumentPrototype); its signing time is the SigningDateTime element.
    /// </summary>
    public class EDocumentXmlDocument : SignedXmlDocument
    {
        public EDocumentXmlDocument(string signedXml) : base(signedXml)
        {
        }

        public override DateTime? SigninigDateTime()
        {
            return GetDateTimeValue("SigningDateTime", "dd.MM.yyyy HH:mm:ss,fff 'GMT'zzz");
        }
    }
}
