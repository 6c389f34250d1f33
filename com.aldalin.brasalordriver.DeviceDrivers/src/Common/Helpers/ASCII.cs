namespace com.aldalin.brasalordriver.DeviceDrivers.Helpers
{
    /// <summary>
    /// Base of the device drivers that speak a byte protocol built on ASCII control codes
    /// (DLE, ESC, GS...). The drivers write those codes as literal bytes.
    /// </summary>
    public abstract class ASCII
    {
    }
}
