namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet
{
    using System;

    /// <summary>
    /// Криптопровайдер ViPNet
    /// </summary>
    public class VipNetNativeCryptoServiceProvider : NativeCryptoServiceProvider
    {
        /// <summary>
        /// Имя провайдера
        /// </summary>
        private const string CryptoProviderName = "Infotecs Cryptographic Service Provider";

        /// <summary>
        /// Тип провайдера
        /// </summary>
        private const int CryptoProviderType = 2;

        /// <summary>
        /// Конструктор с установкой параметров по умолчанию.
        /// </summary>
        /// <param name="useMachineKeyStore">Если <see langword="true" />, <see cref="T:System.Security.Cryptography.CspParameters" /> для ключа сессии установлены <see cref="P:System.Security.Cryptography.CspProviderFlags.UseMachineKeyStore" />.</param>
        public VipNetNativeCryptoServiceProvider(bool useMachineKeyStore)
            : base(CryptoProviderName, CryptoProviderType, useMachineKeyStore)
        {
        }

        /// <summary>
        /// Конструктор провайдера криптографии с установкой вырабатываемых ключей <see cref="P:System.Security.Cryptography.CspParameters.UseNonExportableKey" /> в false.
        /// </summary>
        /// <param name="containerName">Имя контейнера ключей.</param>
        /// <param name="containerPassword">Пароль контейнера ключей.</param>
        /// <param name="useMachineKeyStore">Если <see langword="true" />, <see cref="T:System.Security.Cryptography.CspParameters" /> для ключа сессии установлены <see cref="P:System.Security.Cryptography.CspProviderFlags.UseMachineKeyStore" />.</param>
        public VipNetNativeCryptoServiceProvider(string containerName, string containerPassword, bool useMachineKeyStore)
            : base(CryptoProviderName, CryptoProviderType, containerName, containerPassword, useMachineKeyStore)
        {
        }

        public override bool VerifyData(byte[] sourceData, byte[] signature, byte[] publicKeyCertificate)
        {
            signature = (byte[])signature.Clone();
            Array.Reverse(signature);
            return base.VerifyData(sourceData, signature, publicKeyCertificate);
        }

        public override byte[] SignData(byte[] sourceData)
        {
            var signature = base.SignData(sourceData);

            Array.Reverse(signature);

            return signature;
        }
    }
}
