namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Barcode module width: the byte of GS w.
    /// </summary>
    public enum PosiflexPP6900BarcodeHorizontalSize
    {
        Size2 = 2,
        Size3 = 3
    }
}
