using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.Keys;
using com.aldalin.brasalor.CryptoCore.Providers;
using com.aldalin.brasalor.CryptoCore.XmlContainers;
using com.aldalin.brasalor.Domain;

namespace com.aldalin.brasalor.CryptoCore.Core
{
    /// <summary>
    /// What the web application asks of the crypto core.
    /// </summary>
    public interface ICryptoCore
    {
        ICryptoProvider CryptoProvider { get; }

        string CreateEDocument(byte[] contentData, string fileName);

        string CreateNewKey(string prekey);

        KeyVerificationResult VerifyKey(string key);

        SignatureCheckingResult CheckEDocument(string eDocumentXml, int[] acceptableCodes);

        SignatureCheckingResult CheckSignedContainer(ISignedDocument container, int[] acceptableCodes);

        RequestResult VerifyXml(string xml);
    }

    /// <summary>
    /// The message codes (MessageCodesRepository) that the application accepts.
    /// </summary>
    public interface IAcceptableMessageCodesProvider
    {
        int[] GetAcceptableCodes();
    }
}
