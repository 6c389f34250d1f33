namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml
{
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Представляет подписчик XML ГОСТ 34.10. Данный класс не наследуется.
    /// </summary>
    public class VipNetSignatureDeformatter : AsymmetricSignatureDeformatter
    {
        /// <summary>
        /// Ключ проверки подписи
        /// </summary>
        private VipNetAsymmetricAlgorithmKey Key { get; set; }

        /// <summary>
        /// Создает объект форматирования подписи, которая использует указанный поставщик криптографических служб (CSP) и ключ.
        /// </summary>
        /// <param name="key">Открытый ключ <see cref="T:System.Security.Cryptography.AsymmetricAlgorithm" />, содержащий криптографические данные, необходимые для проверки подписи.</param>
        public VipNetSignatureDeformatter(AsymmetricAlgorithm key)
        {
            this.SetAsymmetricKey(key);
        }

        public override void SetKey(AsymmetricAlgorithm key)
        {
            this.SetAsymmetricKey(key);
        }

        public override void SetHashAlgorithm(string strName)
        {
        }

        public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature)
        {
            // Null arguments raise CryptographicException rather than ArgumentNullException. Empty
            // arrays are passed on unchecked.
            if (rgbHash == null)
            {
                throw new CryptographicException("Данные для проверки подписи не указаны");
            }

            if (rgbSignature == null)
            {
                throw new CryptographicException("Значение подписи не указано");
            }

            if (this.Key == null)
            {
                throw new CryptographicException("Не указан ключ для подписи");
            }

            // A copy keeps the caller's array unchanged, because the original order is still
            // needed for the second attempt below.
            var signature = new byte[rgbSignature.Length];
            Array.Copy(rgbSignature, signature, rgbSignature.Length);

            // The formatter reverses what SignHash returns, so reversing back restores the key's
            // own byte order.
            Array.Reverse(signature);

            if (!this.Key.VerifyHash(rgbHash, signature))
            {
                // The signature is also accepted in the key's own order. For example, bytes 01 02
                // 03 are tried as 03 02 01 first, then as 01 02 03.
                return this.Key.VerifyHash(rgbHash, rgbSignature);
            }

            return true;
        }

        /// <summary>
        /// Проверка, возможности использования ключа.
        /// </summary>
        /// <param name="key">Ключ, который планируем использовать.</param>
        private void SetAsymmetricKey(AsymmetricAlgorithm key)
        {
            // Only VipNetAsymmetricAlgorithmKey is accepted. A rejected key throws before
            // assignment, so SetKey leaves any earlier key in place.
            if (key == null)
            {
                throw new CryptographicException("Не указан ключ для подписи");
            }

            if (!(key is VipNetAsymmetricAlgorithmKey))
            {
                throw new CryptographicException("Указанный ключ не является ключем ГОСТ 3410");
            }

            this.Key = (VipNetAsymmetricAlgorithmKey)key;
        }
    }
}
