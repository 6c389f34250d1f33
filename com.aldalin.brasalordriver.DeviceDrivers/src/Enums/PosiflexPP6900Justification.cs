namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Justification: the byte of ESC a.
    /// </summary>
    public enum PosiflexPP6900Justification
    {
        LeftJustification = 0,
        Centering = 1
    }
}
