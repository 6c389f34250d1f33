/*
 * Produces signatures over a precomputed hash with a VipNetAsymmetricAlgorithmKey, which both the
 * constructor and SetKey require through SetAsymmetricKey. CreateSignature returns the key's
 * signature with its bytes reversed. VipNetSignatureDeformatter reverses a copy before verifying,
 * so the two stay compatible.
 */
namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml
{
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Подписчик данных ГОСТ 34.11
    /// </summary>
    public class VipNetSignatureFormatter : AsymmetricSignatureFormatter
    {
        /// <summary>
        /// Ключ подписи
        /// </summary>
        private VipNetAsymmetricAlgorithmKey Key { get; set; }

        /// <summary>
        /// Конструктор кодировщика
        /// </summary>
        /// <param name="key">Ключ подписи</param>
        public VipNetSignatureFormatter(AsymmetricAlgorithm key)
        {
            this.SetAsymmetricKey(key);
        }

        public override void SetKey(AsymmetricAlgorithm key)
        {
            this.SetAsymmetricKey(key);
        }

        /// <summary>
        /// The hash algorithm name is ignored; the hash is handed to the key's SignHash exactly as
        /// given.
        /// </summary>
        public override void SetHashAlgorithm(string strName)
        {
        }

        public override byte[] CreateSignature(byte[] rgbHash)
        {
            // The key check comes before the hash check, so a call with no key and a null hash
            // reports the missing key.
            if (this.Key == null)
            {
                throw new CryptographicException("Не указан ключ для подписи.");
            }

            if (rgbHash == null)
            {
                throw new CryptographicException("Данные для подписи не указаны.");
            }

            byte[] signature = this.Key.SignHash(rgbHash);

            // The reversal is done in place on the array that SignHash returned; for example,
            // bytes 01 02 03 come back as 03 02 01.
            Array.Reverse(signature);

            return signature;
        }

        /// <summary>
        /// Проверка, возможности использования ключа.
        /// </summary>
        /// <param name="key">Ключ, который планируем использовать.</param>
        private void SetAsymmetricKey(AsymmetricAlgorithm key)
        {
            if (key == null)
            {
                throw new CryptographicException("Не указан ключ для подписи.");
            }

            if (!(key is VipNetAsymmetricAlgorithmKey))
            {
                throw new CryptographicException("Указанный ключ не является ключем ГОСТ 3410.");
            }

            this.Key = (VipNetAsymmetricAlgorithmKey)key;
        }
    }
}
