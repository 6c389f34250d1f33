namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Barcode system of GS k, second form (data preceded by its length).
    /// </summary>
    public enum PosiflexPP6900BarcodeV2Type
    {
        EAN13 = 67
    }
}
