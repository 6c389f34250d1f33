/*
 * Paper sensor flags; the adapter maps PaperEnd to the PaperOut error and PaperNearEnd to a flag
 * outside the error condition.
 */
namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Statuses
{
    public class PosiflexPP6900RealTimePaperSensorStatus
    {
        public bool PaperNearEnd { get; set; }

        public bool PaperEnd { get; set; }
    }
}
