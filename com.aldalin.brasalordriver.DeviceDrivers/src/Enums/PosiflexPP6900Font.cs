namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Character font: the byte of ESC M and GS f.
    /// </summary>
    public enum PosiflexPP6900Font
    {
        A = 48,
        B = 49
    }
}
