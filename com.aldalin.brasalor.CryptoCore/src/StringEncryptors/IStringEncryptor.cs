/*
 * Encrypts strings to strings, and decrypts them back again.
 */
namespace com.aldalin.brasalor.CryptoCore.StringEncryptors
{
    public interface IStringEncryptor
    {
        string EncryptString(string plainText);

        string DecryptString(string encryptedText);
    }
}
