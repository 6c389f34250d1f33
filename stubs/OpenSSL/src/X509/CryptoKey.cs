// Stand-in for the managed OpenSSL wrapper: a libcrypto EVP_PKEY (the private key of a PKCS#12 container).
using System;
using System.Security.Cryptography;
using OpenSSL.Core;

namespace OpenSSL.X509
{
    public class CryptoKey : Base
    {
        internal CryptoKey(IntPtr ptr, bool takeOwnership) : base(ptr, takeOwnership)
        {
        }

        /// <summary>The key's RSA parameters in the lengths .NET's RSA expects; throws for a key that is not RSA.</summary>
        internal RSAParameters GetRSAParameters()
        {
            if (Native.EVP_PKEY_is_a(this.ptr, "RSA") != 1)
            {
                throw new NotSupportedException("Only RSA keys can be handed to .NET's XML signing.");
            }
            var modulus = this.Param("n", 0);
            int half = (modulus.Length + 1) / 2;
            return new RSAParameters
            {
                Modulus = modulus,
                Exponent = this.Param("e", 0),
                D = this.Param("d", modulus.Length),
                P = this.Param("rsa-factor1", half),
                Q = this.Param("rsa-factor2", half),
                DP = this.Param("rsa-exponent1", half),
                DQ = this.Param("rsa-exponent2", half),
                InverseQ = this.Param("rsa-coefficient1", half),
            };
        }

        private byte[] Param(string name, int length)
        {
            IntPtr bn = IntPtr.Zero;
            Native.ExpectSuccess(Native.EVP_PKEY_get_bn_param(this.ptr, name, ref bn));
            try
            {
                if (length == 0)
                {
                    length = (Native.BN_num_bits(bn) + 7) / 8;
                }
                var bytes = new byte[length];
                Native.ExpectSuccess(Native.BN_bn2binpad(bn, bytes, length));
                return bytes;
            }
            finally
            {
                Native.BN_clear_free(bn);
            }
        }

        protected override void OnDispose()
        {
            Native.EVP_PKEY_free(this.ptr);
        }
    }
}
