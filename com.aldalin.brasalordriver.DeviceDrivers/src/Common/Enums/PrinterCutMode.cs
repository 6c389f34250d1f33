namespace com.aldalin.brasalordriver.DeviceDrivers.Enums
{
    /// <summary>
    /// The knife cuts a cash-register program asks a receipt printer for.
    /// </summary>
    public enum PrinterCutMode
    {
        PartialCutSafe,
        PartialCutFast,
        FullCutSafe,
        FullCutFast
    }
}
