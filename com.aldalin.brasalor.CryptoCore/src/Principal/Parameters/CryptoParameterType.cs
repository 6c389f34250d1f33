/*
 * Holds the key names under which crypto settings are stored; CryptoProviderParametersProvider
 * uses them as keys of its default values. Some constant names differ from their values, for
 * example KeyStorePath holds "KeystorePath" and DefaultKey holds "DefaultKeyUID", so lookups must
 * use the constants and not the member names.
 */
namespace com.aldalin.brasalor.CryptoCore.Principal.Parameters
{
    public class CryptoParameterType
    {
        public const string Provider = "Provider";

        public const string KeyStorePath = "KeystorePath";

        public const string DefaultKey = "DefaultKeyUID";

        public const string DefaultPin = "DefaultPIN";

        public const string UseCSPToVerifyData = "UseCSPToVerifyData";

        public const string UseCSPToSignData = "UseCSPToSignData";

        public const string JavaHomePath = "JavaHomePath";

        public const string JarsClassPath = "JarsClassPath";

        public const string JvmOptions = "JvmOptions";

        public const string Container = "Container";

        public const string StoreLocation = "StoreLocation";

        public const string CryptoServiceUrl = "CryptoServiceUrl";

        public const string DefaultInn = "DefaultINN";

        public const string CAStorePath = "CAStorePath";

        public const string UseNCALayer = "UseNCALayer";
    }
}
