/*
 * Base for sync queue entries: each entry belongs to an OFDSyncQueueGroup and has a creation time.
 * The concrete subtype declared here also holds a WorkSession reference.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info;
using com.aldalin.brasalor.Domain.Entities;
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.OFDSyncQueue
{
    public abstract class AbstractOFDSyncQueue : AbstractDataObject
    {
        public virtual OFDSyncQueueGroup SyncQueueGroup { get; set; }
        public virtual DateTime CreationDateTime { get; set; }
    }

    public class ClosingWorkSessionOFDSyncQueue : AbstractOFDSyncQueue
    {
        public virtual WorkSession WorkSession { get; set; }
    }
}
