/*
 * Supplies the web application's crypto defaults and reads the configured parameter string from
 * the CryptoParametersString app setting. Default paths carry a ${basedir} token, which
 * ConvertBaseDirectory replaces with the physical path of the current request's application.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters;

namespace com.aldalin.brasalor.CryptoCore.Providers
{
    public class CryptoProviderParametersProvider : CryptoParametersProvider
    {
        public const string DEFAULT_CRYPTO_PROVIDER_TYPE = "IolaCOM";

        public const string DEFAULT_KEYSTOTE_PATH = "${basedir}\\App_Data\\KeyStore\\";

        public const string DEFAULT_CASTORE_PATH = "${basedir}\\App_Data\\KeyStore\\CA_cert\\";

        public const string DEFAULT_JARS_CLASS_PATH = "${basedir}\\Bin\\Java\\";

        public const string DEFAULT_JVM_OPTIONS = "-Xmx128m";

        public override string ConvertBaseDirectory(string value)
        {
            // Works only inside an HTTP request, since HttpContext.Current is null outside one.
            // Example: with a physical path ending in a backslash,
            // "${basedir}\\App_Data\\KeyStore\\" first gets two backslashes at the join, and the
            // second Replace collapses them into one.
            return value.Replace("${basedir}", HttpContext.Current.Request.PhysicalApplicationPath)
                .Replace("\\\\", "\\");
        }

        public override Dictionary<string, object> GetDefaultValues()
        {
            // The UseCSP flags are stored as bool values, while UseNCALayer is stored as the
            // string "false".
            return new Dictionary<string, object>
            {
                { CryptoParameterType.Provider, DEFAULT_CRYPTO_PROVIDER_TYPE },
                { CryptoParameterType.KeyStorePath, DEFAULT_KEYSTOTE_PATH },
                { CryptoParameterType.CAStorePath, DEFAULT_CASTORE_PATH },
                { CryptoParameterType.JarsClassPath, DEFAULT_JARS_CLASS_PATH },
                { CryptoParameterType.JvmOptions, DEFAULT_JVM_OPTIONS },
                { CryptoParameterType.UseCSPToVerifyData, true },
                { CryptoParameterType.UseCSPToSignData, true },
                { CryptoParameterType.CryptoServiceUrl, "" },
                { CryptoParameterType.UseNCALayer, "false" }
            };
        }

        public override string GetCrytoParametersString()
        {
            // Returns null when the setting is missing from the configuration.
            return ConfigurationManager.AppSettings["CryptoParametersString"];
        }
    }
}
