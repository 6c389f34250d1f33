/*
 * Record that links a registration card to its system id, token and request number, and holds the
 * current mode and status, when the mode last changed, and the latest status log entry.
 */
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info
{
    public class OFDInfo : AbstractDataObject
    {
        public virtual AbstractRegistrationCard RegistrationCard { get; set; }
        public virtual Int64 SystemId { get; set; }
        public virtual Int64 Token { get; set; }
        public virtual Int32 ReqNum { get; set; }
        public virtual OFDMode Mode { get; set; }
        public virtual DateTime ModeChangedDateTime { get; set; }
        public virtual OFDStatus Status { get; set; }
        public virtual OFDStatusLog ActualStatusLog { get; set; }
    }
}
