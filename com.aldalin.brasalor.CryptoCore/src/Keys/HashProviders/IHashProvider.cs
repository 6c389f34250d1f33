/*
 * Turns a byte array into a hash returned as a string.
 */
namespace com.aldalin.brasalor.CryptoCore.Keys.HashProviders
{
    public interface IHashProvider
    {
        string ComputeHash(byte[] sourceBytes);
    }
}
