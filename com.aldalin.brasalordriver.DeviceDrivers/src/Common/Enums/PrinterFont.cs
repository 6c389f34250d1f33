namespace com.aldalin.brasalordriver.DeviceDrivers.Enums
{
    /// <summary>
    /// The fonts a cash-register program asks a receipt printer for; each printer maps them onto its
    /// own print modes.
    /// </summary>
    public enum PrinterFont
    {
        NORMAL,
        SHTRIH_1,
        TOTAL,
        SHTRIH_2,
        BOLD,
        SHTRIH_4
    }
}
