/*
 * Groups the four status parts of one device query into a single snapshot, held by the adapter's
 * status cache.
 */
namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Statuses
{
    public class PosiflexPP6900RealTimeFullStatus
    {
        /// <summary>
        /// Setters are protected, so only the constructor or a subclass sets the parts. Any part
        /// may be null, and the adapter then reports the printer offline.
        /// </summary>
        public PosiflexPP6900RealTimePrinterStatus PrinterStatus { get; protected set; }

        public PosiflexPP6900RealTimeOfflineStatus OfflineStatus { get; protected set; }

        public PosiflexPP6900RealTimeErrorStatus ErrorStatus { get; protected set; }

        public PosiflexPP6900RealTimePaperSensorStatus PaperStatus { get; protected set; }

        public PosiflexPP6900RealTimeFullStatus(PosiflexPP6900RealTimePrinterStatus printerStatus, PosiflexPP6900RealTimeOfflineStatus offlineStatus, PosiflexPP6900RealTimeErrorStatus errorStatus, PosiflexPP6900RealTimePaperSensorStatus paperStatus)
        {
            PrinterStatus = printerStatus;
            OfflineStatus = offlineStatus;
            ErrorStatus = errorStatus;
            PaperStatus = paperStatus;
        }
    }
}
