namespace com.aldalin.brasalor.CryptoCore.AES
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;

    /// <summary>
    /// Класс для кодирования и декодирования данных с использованием AES шифрования.
    /// </summary>
    public class AESDataEncoder
    {
        /// <summary>
        /// Поведение блочного кодирования.
        /// </summary>
        public CipherMode Mode { get; protected set; }

        /// <summary>
        /// Поведение кодирования остатка.
        /// </summary>
        public PaddingMode Padding { get; protected set; }

        /// <summary>
        /// Конструктор экземпляра с параметрами по умолчанию.
        /// </summary>
        public AESDataEncoder()
            : this(CipherMode.CBC, PaddingMode.ISO10126)
        {
        }

        /// <summary>
        /// Конструктор экземпляра с заданными параметрами.
        /// </summary>
        /// <param name="mode">Метод кодирования <see cref="CipherMode" />.</param>
        /// <param name="padding">Метод кодирования остатка <see cref="PaddingMode" />).</param>
        public AESDataEncoder(CipherMode mode, PaddingMode padding)
        {
            this.Mode = mode;
            this.Padding = padding;
        }

        /// <summary>
        /// Метод шифрования входных данных.
        /// </summary>
        /// <param name="source">Входные данные.</param>
        /// <returns>Зашифрованные данные.</returns>
        public byte[] Encode(byte[] source)
        {
            var additionalLength = Padding == PaddingMode.None || Padding == PaddingMode.Zeros || source.Length % 16 != 0 ? 0 : 1;
            var dataLength = (int)((Math.Ceiling(source.Length / 16.0D) + additionalLength) * 16);
            var randomData = GenerateRandomData(dataLength);
            var key = randomData.Take(16).ToArray();
            var iv = key;

            var encodedData = EncryptData(source, Mode, Padding, key, iv);

            return PerformShuffle(randomData, encodedData);
        }

        /// <summary>
        /// Метод расшифровки входных данных.
        /// </summary>
        /// <param name="source">Зашифрованные данные.</param>
        /// <returns>Входные данные.</returns>
        public byte[] Decode(byte[] source)
        {
            var randomData = PerformUnshuffle(source, 0);
            var encodedData = PerformUnshuffle(source, 1);
            var key = randomData.Take(16).ToArray();
            var iv = key;

            return DecryptData(encodedData, Mode, Padding, key, iv);
        }

        /// <summary>
        /// Метод шифрования.
        /// </summary>
        /// <param name="dataToEncrypt">Данные, подлежащие шифрованию.</param>
        /// <param name="cipherMode">Мод <see cref="CipherMode" />.</param>
        /// <param name="paddingMode">Режим <see cref="PaddingMode" />.</param>
        /// <param name="rgbKey">Ключ последовательности.</param>
        /// <param name="rgbIv">Вектор инициализации.</param>
        /// <returns>Зашифрованные данные.</returns>
        protected byte[] EncryptData(
            byte[] dataToEncrypt,
            CipherMode cipherMode,
            PaddingMode paddingMode,
            byte[] rgbKey,
            byte[] rgbIv)
        {
            using (Aes aesProvider = Aes.Create())
            {
                aesProvider.Mode = cipherMode;
                aesProvider.Padding = paddingMode;

                using (ICryptoTransform cryptoTransform = aesProvider.CreateEncryptor(rgbKey, rgbIv))
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                        cryptoStream.Write(dataToEncrypt, 0, dataToEncrypt.Length);

                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Метод расшифровки.
        /// </summary>
        /// <param name="dataToDecrypt">Данные, подлежащие расшифровки.</param>
        /// <param name="cipherMode">Мод <see cref="CipherMode" />.</param>
        /// <param name="paddingMode">Режим <see cref="PaddingMode" />.</param>
        /// <param name="rgbKey">Ключ последовательности.</param>
        /// <param name="rgbIv">Вектор инициализации.</param>
        /// <returns>Расшифрованные данные.</returns>
        protected byte[] DecryptData(
            byte[] dataToDecrypt,
            CipherMode cipherMode,
            PaddingMode paddingMode,
            byte[] rgbKey,
            byte[] rgbIv)
        {
            using (Aes aesProvider = Aes.Create())
            {
                aesProvider.Mode = cipherMode;
                aesProvider.Padding = paddingMode;

                using (ICryptoTransform cryptoTransform = aesProvider.CreateDecryptor(rgbKey, rgbIv))
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                        cryptoStream.Write(dataToDecrypt, 0, dataToDecrypt.Length);

                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Метод объединения данных в один массив, с чередованием по элементу от каждого массива.
        /// </summary>
        /// <param name="sourceData1">Первый массив данных.</param>
        /// <param name="sourceData2">Второй массив данных.</param>
        /// <returns>Данные в едином массиве.</returns>
        protected byte[] PerformShuffle(byte[] sourceData1, byte[] sourceData2)
        {
            if (sourceData1.Length != sourceData2.Length)
            {
                throw new NotSupportedException();
            }

            var dataLength = sourceData1.Length;
            var resultData = new byte[dataLength * 2];

            for (int i = 0; i < dataLength; i++)
            {
                var pos = i * 2;
                resultData[pos] = sourceData1[i];
                resultData[pos + 1] = sourceData2[i];
            }

            return resultData;
        }

        /// <summary>
        /// Метод разделения данных по разным массивам, с взятием из исходного по элементу в один массив.
        /// </summary>
        /// <param name="sourceData">Исходный массива данных.</param>
        /// <param name="shift">Смещение.</param>
        /// <returns>Массив формируемый из исходного.</returns>
        protected byte[] PerformUnshuffle(byte[] sourceData, int shift)
        {
            if (sourceData.Length % 2 != 0)
            {
                throw new NotSupportedException();
            }

            var dataLength = sourceData.Length / 2;
            var resultData = new byte[dataLength];

            for (int i = 0; i < dataLength; i++)
            {
                var pos = i * 2;
                resultData[i] = sourceData[pos + shift];
            }

            return resultData;
        }

        /// <summary>
        /// Метод генерирующий массив случайных байт.
        /// </summary>
        /// <param name="length">Длина вектора.</param>
        /// <returns>Сгенерированный массив.</returns>
        protected byte[] GenerateRandomData(int length)
        {
            return RandomHelper.GenerateRandomData(length);
        }
    }
}
