namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Raster bit image mode: the byte m of GS v 0.
    /// </summary>
    public enum PosiflexPP6900BitImageMode
    {
        SingleDensity8Dot = 0
    }
}
