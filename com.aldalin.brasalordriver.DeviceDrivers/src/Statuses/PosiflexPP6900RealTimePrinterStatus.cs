/*
 * Drawer signal level; the adapter reports the drawer open when this is false.
 */
namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Statuses
{
    public class PosiflexPP6900RealTimePrinterStatus
    {
        public bool DrawerSignalIsHigh { get; set; }
    }
}
