namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// QR code error correction level: n of GS ( k, function 169.
    /// </summary>
    public enum PosiflexPP6900QRCodeErrorCorrectionLevel
    {
        L = 48,
        M = 49,
        Q = 50,
        H = 51
    }
}
