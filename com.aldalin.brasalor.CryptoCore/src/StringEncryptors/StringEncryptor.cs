namespace com.aldalin.brasalor.CryptoCore.StringEncryptors
{
    /// <summary>
    /// Класс строкового кодирования (простой).
    /// </summary>
    public class StringEncryptor
    {
        /// <summary>
        /// Кодирование строки.
        /// </summary>
        /// <param name="plainText">Исходная строка.</param>
        /// <returns>Кодированная строка.</returns>
        public static string EncryptString(string plainText)
        {
            // A new encryptor is created on every call.
            IStringEncryptor encryptor = ProvideDefaultEncryptor();

            return encryptor.EncryptString(plainText);
        }

        /// <summary>
        /// Декодирование строки.
        /// </summary>
        /// <param name="encryptedString">Кодированная строка.</param>
        /// <returns>Исходная строка.</returns>
        public static string DecryptString(string encryptedString)
        {
            IStringEncryptor encryptor = ProvideDefaultEncryptor();

            return encryptor.DecryptString(encryptedString);
        }

        /// <summary>
        /// Метод, предоставляющий объект, с методами, для кодирования/декодирования.
        /// </summary>
        /// <returns>Кодировщик.</returns>
        private static IStringEncryptor ProvideDefaultEncryptor()
        {
            // Both EncryptString and DecryptString go through this method. Changing the returned
            // type changes both directions at once, and strings encrypted before the change would
            // then need to be decrypted by the new type.
            return new TripleDesStringEncryptor();
        }
    }
}
