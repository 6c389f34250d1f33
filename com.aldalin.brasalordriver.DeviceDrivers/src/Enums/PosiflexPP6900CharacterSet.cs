namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// International character set: the byte of ESC R.
    /// </summary>
    public enum PosiflexPP6900CharacterSet
    {
        USA = 0
    }
}
