/*
 * Queue entry that points at one OFDInfo record and holds an ExecutionDateTime value for it.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info;
using com.aldalin.brasalor.Domain.Entities;
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD
{
    public class OFDUnblockQueue : AbstractDataObject
    {
        public virtual OFDInfo OFDInfo { get; set; }
        public virtual DateTime ExecutionDateTime { get; set; }
    }
}
