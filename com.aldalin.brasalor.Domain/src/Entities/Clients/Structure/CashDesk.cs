/*
 * Models a cash desk placed under a Department within an EntityContext, with its code, name,
 * Taxation, full and short address and an enabled flag.
 */
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.KKMs;
using com.aldalin.brasalor.Domain.Entities.Others;
using System;

namespace com.aldalin.brasalor.Domain.Entities.Clients.Structure
{
    public class CashDesk : AbstractDataObject, IHasEntityContext, IEnableable
    {
        #region Properties

        public virtual EntityContext EntityContext { get; set; }
        public virtual Department Department { get; set; }

        public virtual String Code { get; set; }
        public virtual String Name { get; set; }
        public virtual Taxation Taxation { get; set; }
        public virtual String Address { get; set; }
        public virtual String ShortAddress { get; set; }
        public virtual Boolean Enabled { get; set; }

        /// <summary>
        /// A single reference, so a desk points to one KKM at a time, or to none when it is null.
        /// </summary>
        public virtual KKM KKM { get; set; }

        #endregion

        #region .ctor

        public CashDesk() { }

        #endregion
    }
}
