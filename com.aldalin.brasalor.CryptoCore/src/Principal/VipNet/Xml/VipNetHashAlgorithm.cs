/*
 * Wraps a native hash in the HashAlgorithm contract. HashCore only collects each block of input,
 * and HashFinal hashes the whole collected message at once with VipNetNativeCryptoServiceProvider.
 * It then clears the buffer so the object can hash the next message.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml
{
    public class VipNetHashAlgorithm : HashAlgorithm
    {
        /// <summary>
        /// Holds the whole message in memory, because nothing is hashed before HashFinal.
        /// </summary>
        private readonly List<byte> sourceBuffer = new List<byte>();

        private VipNetCryptoServiceProvider Provider
        {
            get;
            set;
        }

        public override void Initialize()
        {
            Provider = new VipNetCryptoServiceProvider();
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            // GetRange copies exactly cbSize bytes starting at ibStart.
            sourceBuffer.AddRange(array.GetRange(ibStart, cbSize));
        }

        protected override byte[] HashFinal()
        {
            byte[] result = new VipNetNativeCryptoServiceProvider(false).ComputeHash(sourceBuffer.ToArray());
            sourceBuffer.Clear();

            return result;
        }
    }
}
