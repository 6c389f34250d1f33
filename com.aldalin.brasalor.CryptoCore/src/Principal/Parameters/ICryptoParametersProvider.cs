namespace com.aldalin.brasalor.CryptoCore.Principal.Parameters
{
    /// <summary>
    /// Source of the provider settings.
    /// </summary>
    public interface ICryptoParametersProvider
    {
        CryptoParameters GetCryptoParameters();

        CryptoParameters GetCryptoParametersSign<T>();

        CryptoParameters GetCryptoParametersVerify<T>();
    }
}
