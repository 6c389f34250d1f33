/*
 * Abstract base for an approval ticket that ties a KKM to a TPSAbstractInterface, with a timestamp
 * and an AbstractUser; concrete ticket kinds come from subclasses.
 */
using com.aldalin.brasalor.Domain.Entities.KKMs;
using com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces;
using com.aldalin.brasalor.Domain.Entities.Users;
using System;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.ApprovalTickets
{
    public abstract class TPSAbstractApprovalTicket : AbstractDataObject
    {
        #region Properties

        public virtual KKM KKM { get; set; }
        /// <summary>
        /// Stored apart from KKM, so it can be set even when KKM is null.
        /// </summary>
        public virtual String KKMCode { get; set; }

        public virtual TPSAbstractInterface TPSInterface { get; set; }

        public virtual DateTime DateTime { get; set; }

        public virtual AbstractUser User { get; set; }

        #endregion

        #region .ctor

        protected TPSAbstractApprovalTicket() : base() { }

        #endregion
    }
}
