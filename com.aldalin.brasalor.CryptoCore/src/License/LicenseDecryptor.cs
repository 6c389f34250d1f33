/*
 * Decrypts license data with Triple DES, using a key and IV built from fixed ASCII constants, and
 * returns the plaintext as a UTF-8 string. Every call reuses the one decryptor that the
 * constructor creates.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using com.aldalin.brasalor.Commons.Validation.Exceptions;

namespace com.aldalin.brasalor.CryptoCore.License
{
    /// <summary>
    /// Обелспечивает декодирование данных
    /// </summary>
    public class LicenseDecryptor
    {
        /// <summary>
        /// Created once per instance and shared by every Decrypt call on it.
        /// </summary>
        readonly ICryptoTransform decryptor;

        public LicenseDecryptor()
        {
            var key = Encoding.ASCII.GetBytes("PLACEHOLDER_KEY_24_BYTES");
            var iv = Encoding.ASCII.GetBytes("IV_PLHDR");
            var provider = new TripleDESCryptoServiceProvider();
            // Triple DES defaults to CBC mode with PKCS7 padding, so the input must have been
            // encrypted the same way for the final block to unpad.
            decryptor = provider.CreateDecryptor(key, iv);
        }

        /// <summary>
        /// Расшифровывает данные
        /// </summary>
        /// <param name="encryptedData">Расшифровываемые данные</param>
        /// <returns>Расшифрованные данные</returns>
        public string Decrypt(byte[] encryptedData)
        {
            // For null or empty input, Transform returns null, and Encoding.GetString then throws
            // ArgumentNullException outside the try.
            var result = Transform(encryptedData, decryptor);
            return Encoding.UTF8.GetString(result);
        }

        static byte[] Transform(byte[] license, ICryptoTransform transform)
        {
            try
            {
                if (license == null || license.Length == 0) {
                    return null;
                }

                var from = new MemoryStream();
                var to = new CryptoStream(from, transform, CryptoStreamMode.Write);
                to.Write(license, 0, license.Length);
                // Without this call the last block and its padding would never be decrypted, and
                // the output would be short.
                to.FlushFinalBlock();
                return from.ToArray();
            } catch (Exception) {
                // Any failure, bad padding included, becomes a ValidationException, and the
                // original exception is dropped.
                throw new ValidationException("Файл лицензии поврежден");
            }
        }
    }
}
