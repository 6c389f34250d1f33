using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace com.aldalin.brasalor.CryptoCore.StringEncryptors
{
    public class TripleDesStringEncryptor : IStringEncryptor
    {
        private readonly ICryptoTransform decryptor;

        private readonly ICryptoTransform encryptor;

        public TripleDesStringEncryptor()
        {
            byte[] key = Encoding.ASCII.GetBytes("PLACEHOLDER_KEY_24_CHARS");
            byte[] iv = Encoding.ASCII.GetBytes("IV_PLHDR");

            TripleDESCryptoServiceProvider cryptoServiceProvider = new TripleDESCryptoServiceProvider();

            this.encryptor = cryptoServiceProvider.CreateEncryptor(key, iv);
            this.decryptor = cryptoServiceProvider.CreateDecryptor(key, iv);
        }

        public string EncryptString(string plainText)
        {
            return Transform(plainText, encryptor);
        }

        public string DecryptString(string encryptedText)
        {
            return Transform(encryptedText, decryptor);
        }

        private static string Transform(string text, ICryptoTransform transform)
        {
            if (text == null)
            {
                return null;
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                {
                    byte[] buffer = Encoding.Default.GetBytes(text);
                    cryptoStream.Write(buffer, 0, buffer.Length);
                    cryptoStream.FlushFinalBlock();

                    return Encoding.Default.GetString(memoryStream.ToArray());
                }
            }
        }
    }
}
