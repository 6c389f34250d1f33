using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Principal.Parameters.Extensions
{
    /// <summary>
    /// Values derived from the provider settings.
    /// </summary>
    public static class CryptoParametersExtensions
    {
        /// <summary>True when StoreLocation names the machine's store (LocalMachine, any case).</summary>
        public static bool UseMachineKeyStore(this CryptoParameters parameters)
        {
            StoreLocation location;
            return Enum.TryParse(parameters.StoreLocation, true, out location) && location == StoreLocation.LocalMachine;
        }

        /// <summary>JvmOptions split at spaces and semicolons.</summary>
        public static string[] GetJVMOptions(this CryptoParameters parameters)
        {
            return (parameters.JvmOptions ?? "").Split(new[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The jar folder of a JCE provider: the folder under JarsClassPath named after the provider
        /// without "JCE" (KalkanJCE: JarsClassPath\Kalkan); empty for other providers.
        /// </summary>
        public static string GetCryptoProviderJarClassPath(this CryptoParameters parameters)
        {
            if (!CryptoProviderType.IsCryptoProviderJCE(parameters.Provider) || parameters.JarsClassPath.IsEmpty())
            {
                return "";
            }

            return Path.Combine(parameters.JarsClassPath, parameters.Provider.Substring(0, parameters.Provider.Length - 3));
        }

        /// <summary>The settings as the parameter string that the Java provider's init reads.</summary>
        public static string ConvertToJceParameters(this CryptoParameters parameters)
        {
            return new CryptoParametersSerializer().Serialize(parameters);
        }
    }
}
