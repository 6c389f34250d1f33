namespace com.aldalin.brasalor.CryptoCore.Principal
{
    /// <summary>
    /// Settings of a crypto provider, read from a parameter string by CryptoParametersBuilder
    /// (keys as in CryptoParameterType).
    /// </summary>
    public class CryptoParameters
    {
        public string Provider { get; set; }

        public string KeystorePath { get; set; }

        public string DefaultKeyUID { get; set; }

        public string DefaultPIN { get; set; }

        public bool UseCSPToVerifyData { get; set; }

        public bool UseCSPToSignData { get; set; }

        public string JavaHomePath { get; set; }

        public string JarsClassPath { get; set; }

        public string JvmOptions { get; set; }

        public string Container { get; set; }

        public string StoreLocation { get; set; }

        public string CryptoServiceUrl { get; set; }

        public string DefaultINN { get; set; }

        public string CAStorePath { get; set; }

        public bool UseNCALayer { get; set; }

        /// <summary>
        /// True when signing or verifying goes through the configured provider rather than the stub.
        /// </summary>
        public bool IsNeedUseRealInstance()
        {
            return UseCSPToSignData || UseCSPToVerifyData;
        }
    }
}
