/*
 * Encrypts and decrypts strings with Triple DES under a key and IV fixed in the constructor, and
 * carries the ciphertext as Base64 text. Both transforms are created once and used by every call
 * through Transform, which pushes the bytes through a CryptoStream into memory. Text is converted
 * with Encoding.Default, so decryption gives back the original string only under the same system
 * code page.
 */
using System;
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

        /// <summary>The ciphertext is written as Base64, so that no byte of it is lost in the text.</summary>
        public string EncryptString(string plainText)
        {
            // Null in gives null out. Padding to 8-byte blocks means a 5-byte text becomes 8 bytes
            // of ciphertext and 12 Base64 characters.
            return plainText == null ? null : Convert.ToBase64String(Transform(Encoding.Default.GetBytes(plainText), encryptor));
        }

        public string DecryptString(string encryptedText)
        {
            // Invalid Base64 makes FromBase64String throw, and ciphertext with bad padding makes
            // the decryptor throw.
            return encryptedText == null ? null : Encoding.Default.GetString(Transform(Convert.FromBase64String(encryptedText), decryptor));
        }

        private static byte[] Transform(byte[] buffer, ICryptoTransform transform)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(buffer, 0, buffer.Length);
                    // FlushFinalBlock writes the padded last block; the buffer is read after it
                    // and before the streams are disposed.
                    cryptoStream.FlushFinalBlock();

                    return memoryStream.ToArray();
                }
            }
        }
    }
}
