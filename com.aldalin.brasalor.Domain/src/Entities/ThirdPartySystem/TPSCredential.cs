/*
 * Named credential for a TPS that holds Login and PasswordHash strings, plus an Enabled flag for
 * IEnableable.
 */
using System;
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    public class TPSCredential : AbstractDataObject, IEnableable
    {
        public virtual TPS TPS { get; set; }
        public virtual String Name { get; set; }
        public virtual String Login { get; set; }
        public virtual String PasswordHash { get; set; }
        public virtual Boolean Enabled { get; set; }
    }
}
