using System.IO;
using com.aldalin.brasalor.CryptoCore.Principal;

namespace com.aldalin.brasalor.CryptoCore.Helpers
{
    /// <summary>
    /// Where a provider finds its key container file.
    /// </summary>
    public class CertificatePathHelper
    {
        /// <summary>The PKCS#12 file DefaultKeyUID in the folder KeystorePath.</summary>
        public string GetCertificatePath(CryptoParameters parameters)
        {
            return Path.Combine(parameters.KeystorePath, parameters.DefaultKeyUID);
        }
    }
}
