/*
 * Data object whose only member is a single boolean Lock flag.
 */
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info
{
    public class OFDSyncQueueGroupLock : AbstractDataObject
    {
        public virtual bool Lock { get; set; }
    }
}
