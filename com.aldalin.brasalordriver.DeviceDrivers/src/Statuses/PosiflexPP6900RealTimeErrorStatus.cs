/*
 * Error flags from a device status query; each set flag makes the adapter report an error
 * condition.
 */
namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Statuses
{
    public class PosiflexPP6900RealTimeErrorStatus
    {
        public bool AutoCutterError { get; set; }

        public bool UnrecoverableError { get; set; }

        public bool AutoRecoverableError { get; set; }
    }
}
