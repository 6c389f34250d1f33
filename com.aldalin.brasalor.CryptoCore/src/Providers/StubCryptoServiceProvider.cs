using com.aldalin.brasalor.CryptoCore.Principal;

namespace com.aldalin.brasalor.CryptoCore.Providers
{
    /// <summary>
    /// Used when the settings turn signing or verifying through the provider off: the defaults of
    /// <see cref="CryptoServiceProvider"/>.
    /// </summary>
    public class StubCryptoServiceProvider : CryptoServiceProvider
    {
    }
}
