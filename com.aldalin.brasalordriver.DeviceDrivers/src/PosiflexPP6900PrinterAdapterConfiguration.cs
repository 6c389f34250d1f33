/*
 * Selects between the 80 mm layout and the narrower default layout that the adapter uses.
 */
namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900
{
    public class PosiflexPP6900PrinterAdapterConfiguration
	{
        public bool Use80mmPaper { get; set; }
	}
}
