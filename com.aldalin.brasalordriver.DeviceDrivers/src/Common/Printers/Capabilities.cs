using System.Collections.Generic;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers
{
    /// <summary>
    /// What a printer offers a caller: the QR code scales and error correction levels it prints.
    /// </summary>
    public class Capabilities
    {
        public HashSet<QRCodeScale> QRCodeScales { get; set; }

        public HashSet<QRCodeECCLevel> QRCodeECCLevels { get; set; }
    }
}
