using System;
using System.Security.Cryptography;
using System.Text;

namespace RenreNia
{
    /// <summary>
    /// Encodes a request for the weighbridge server and decodes its reply. The text is Base64 parts
    /// joined by "@@@@": the IV, then the AES-CBC ciphertext of the UTF-8 text under the SHA-256 of
    /// the shared key, and in a request also that AES key RSA-encrypted (PKCS#1) under the public
    /// key ("base64 modulus@@@@base64 exponent").
    /// </summary>
    public static class DMGENCODEDECODE
    {
        private const string Separator = "@@@@";

        public static string DMGNewEncode(string text, string key, string publicKey)
        {
            byte[] aesKey = DeriveKey(key);
            string[] rsaParts = publicKey.Split(new[] { Separator }, StringSplitOptions.None);
            byte[] wrappedKey;
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportParameters(new RSAParameters { Modulus = Convert.FromBase64String(rsaParts[0]), Exponent = Convert.FromBase64String(rsaParts[1]) });
                wrappedKey = rsa.Encrypt(aesKey, RSAEncryptionPadding.Pkcs1);
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = aesKey;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(aes.IV) + Separator + Convert.ToBase64String(cipher) + Separator + Convert.ToBase64String(wrappedKey);
            }
        }

        public static string DMGNewDecode(string encoded, string key)
        {
            string[] parts = encoded.Trim().Split(new[] { Separator }, StringSplitOptions.None);
            if (parts.Length < 2)
            {
                throw new FormatException("Encoded text needs an IV and a ciphertext: " + encoded);
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = DeriveKey(key);
                aes.IV = Convert.FromBase64String(parts[0]);
                byte[] cipher = Convert.FromBase64String(parts[1]);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
        }

        private static byte[] DeriveKey(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }
    }
}
