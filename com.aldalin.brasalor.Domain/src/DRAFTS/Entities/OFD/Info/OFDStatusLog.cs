/*
 * Records one status entry for an OFDInfo, with a reason text and a creation time; several entries
 * can reference the same OFDInfo.
 */
using com.aldalin.brasalor.Domain.Entities;
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info
{
    public class OFDStatusLog : AbstractDataObject
    {
        public virtual OFDInfo OfdInfo { get; set; }
        public virtual OFDStatus Status { get; set; }
        public virtual String Reason { get; set; }
        public virtual DateTime CreatedDateTime { get; set; }
    }
}
