namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// QR code module size in dots: n of GS ( k, function 167.
    /// </summary>
    public enum PosiflexPP6900QRCodeModuleWidth
    {
        x1 = 1,
        x2 = 2,
        x3 = 3,
        x4 = 4,
        x5 = 5,
        x6 = 6,
        x7 = 7,
        x8 = 8
    }
}
