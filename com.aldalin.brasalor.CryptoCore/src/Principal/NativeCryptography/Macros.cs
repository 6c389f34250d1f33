namespace com.aldalin.brasalor.CryptoCore.Principal.NativeCryptography
{
    /// <summary>
    /// CryptoAPI macros of wincrypt.h.
    /// </summary>
    public static class Macros
    {
        private const int ALG_CLASS_SIGNATURE = 1 << 13;
        private const int AT_KEYEXCHANGE = 1;
        private const int AT_SIGNATURE = 2;

        /// <summary>The key number (AT_SIGNATURE or AT_KEYEXCHANGE) of a key with the algorithm id.</summary>
        public static int GetKeyNumber(int algId)
        {
            return (algId & (7 << 13)) == ALG_CLASS_SIGNATURE ? AT_SIGNATURE : AT_KEYEXCHANGE;
        }
    }
}
