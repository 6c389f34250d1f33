/*
 * Describes a contract template that can be switched on or off through IEnableable; UserAmount and
 * KKMAmount are nullable, so a template may leave either count unset.
 */
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using System;

namespace com.aldalin.brasalor.Domain.Entities.Clients
{
    public class ClientContractTemplate : AbstractDataObject, IEnableable
    {
        #region Properties

        public virtual String Code { get; set; }
        public virtual String Name { get; set; }
        public virtual Boolean Enabled { get; set; }

        public virtual Int32? UserAmount { get; set; }
        public virtual Int32? KKMAmount { get; set; }

        #endregion
    }
}
