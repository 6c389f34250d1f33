namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Barcode system of GS k, first form (data ended by NUL).
    /// </summary>
    public enum PosiflexPP6900BarcodeV1Type
    {
        EAN13 = 2
    }
}
