/*
 * Plain pair of integer ids, one for a KKM and one for a work session, with non-virtual
 * properties; both default to zero.
 */
namespace com.aldalin.brasalor.Domain.Entities.Events.Contexts
{
    public class ZReportMailingEventContext
    {
        private int kkmId;
        private int workSessionId;

        public int KKMId { get => kkmId; set => kkmId = value; }
        public int WorkSessionId { get => workSessionId; set => workSessionId = value; }
    }
}
