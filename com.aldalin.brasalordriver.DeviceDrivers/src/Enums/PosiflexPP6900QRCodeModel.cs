namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// QR code model: n1 of GS ( k, function 165.
    /// </summary>
    public enum PosiflexPP6900QRCodeModel
    {
        Model1 = 49,
        Model2 = 50
    }
}
