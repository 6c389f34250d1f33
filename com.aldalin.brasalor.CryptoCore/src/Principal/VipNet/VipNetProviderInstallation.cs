using System;

namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet
{
    /// <summary>
    /// Проверка установки vipnet
    /// </summary>
    public class VipNetProviderInstallation : IProviderInstallation
    {
        public string ProviderName
        {
            get {
                return "VipNet";
            }
        }

        /// <summary>
        /// Проверяет корректность установки криптопровайдера
        /// </summary>
        /// <param name="minVersion">минимально поддерживаемая версия криптопровайдера</param>
        /// <returns>true - если корректно установлен, false - в противном случае</returns>
        public bool CheckInstallation(string minVersion)
        {
            var service = new VipNetNativeCryptoServiceProvider(false);
            if (service.IsInstalled()) {
                // The low byte is the minor version and the next byte the major; on a
                // little-endian machine 0x0403 gives 4.3.
                var version = BitConverter.GetBytes(service.GetCryptoProviderVersion());
                var currentVersion = new Version(version[1], version[0]);
                // The derived version has only two parts, so a minVersion such as "4.3.0" ranks
                // above 4.3 and fails the check.
                return currentVersion >= new Version(minVersion);
            }
            return false;
        }
    }
}
