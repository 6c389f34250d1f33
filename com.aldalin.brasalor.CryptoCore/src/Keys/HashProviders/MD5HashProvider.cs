/*
 * Hashes bytes with MD5 and returns the digest as 32 lowercase hex characters, two per byte (0x0A
 * becomes "0a"), reusing one MD5 instance across calls.
 */
using System.Security.Cryptography;
using System.Text;

namespace com.aldalin.brasalor.CryptoCore.Keys.HashProviders
{
    public class MD5HashProvider : IHashProvider
    {
        private readonly MD5 algorithmImplementation = MD5.Create();

        public string ComputeHash(byte[] sourceBytes)
        {
            byte[] hash = algorithmImplementation.ComputeHash(sourceBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
