// Stand-in for the jni4net proxy of the vendor Java crypto provider: the members that
// BridgeObjectManager and JceCryptoServiceProvider call. The Java provider is not there yet: every
// member refuses with NotSupportedException.
using System;

namespace kz.aldalin.jce.provider
{
    public class JceCryptoProvider
    {
        private static Exception NotThere()
        {
            return new NotSupportedException("Java-провайдер криптографии не подключен.");
        }

        /// <summary>Opens the key store that the parameter string (CryptoParametersSerializer) names.</summary>
        public void init(java.lang.String parameters) { throw NotThere(); }

        public java.lang.String getVersion() { throw NotThere(); }

        public java.lang.String getProviderVersion() { throw NotThere(); }

        public java.lang.String signXml(java.lang.String sourceXml) { throw NotThere(); }

        public java.lang.String signData(java.lang.String sourceData) { throw NotThere(); }

        public bool verifyXml(java.lang.String signedXml) { throw NotThere(); }

        /// <summary>Checks a Base64 signature of the text with the DER certificate.</summary>
        public bool verifyData(java.lang.String signature, java.lang.String sourceData, byte[] certificate) { throw NotThere(); }

        /// <summary>The DER certificate of the key store's default key.</summary>
        public byte[] exportDefaultCertificate() { throw NotThere(); }

        /// <summary>0 for a valid certificate at the time (milliseconds since 1970, UTC), else a MessageCodesRepository code.</summary>
        public int verifyCertificate(byte[] certificate, long time) { throw NotThere(); }

        public bool checkPassword(java.lang.String password) { throw NotThere(); }

        public bool isInstalled() { throw NotThere(); }
    }
}
