namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Cut mode: the byte m of GS V (FeedAndPartialCut takes a feed amount n as well).
    /// </summary>
    public enum PosiflexPP6900CutMode
    {
        PartialCut = 1,
        FeedAndPartialCut = 66
    }
}
