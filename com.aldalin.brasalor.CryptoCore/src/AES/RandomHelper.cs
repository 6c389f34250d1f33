/*
 * Fills a new byte array of the requested length from the platform cryptographic random generator,
 * which is created and disposed on every call.
 */
using System.Security.Cryptography;

namespace com.aldalin.brasalor.CryptoCore.AES
{
    public static class RandomHelper
    {
        /// <summary>Bytes from the cryptographic random generator.</summary>
        public static byte[] GenerateRandomData(int length)
        {
            var data = new byte[length];
            using (var generator = new RNGCryptoServiceProvider())
            {
                generator.GetBytes(data);
            }

            return data;
        }
    }
}
