namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Where the human-readable characters of a barcode are printed: the byte of GS H.
    /// </summary>
    public enum PosiflexPP6900BarcodeHRIPrintingPosition
    {
        None = 0,
        Below = 2
    }
}
