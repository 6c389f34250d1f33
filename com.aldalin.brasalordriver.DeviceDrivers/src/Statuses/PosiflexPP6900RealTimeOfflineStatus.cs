/*
 * Offline-state flags; the adapter reads only CoverOpen, treating an open cover as unfixed paper.
 */
namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Statuses
{
    public class PosiflexPP6900RealTimeOfflineStatus
    {
        public bool CoverOpen { get; set; }

        public bool ErrorOccured { get; set; }

        public bool FeedButtonPressed { get; set; }
    }
}
