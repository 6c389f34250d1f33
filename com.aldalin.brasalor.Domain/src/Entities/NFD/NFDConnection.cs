/*
 * Records one connection of a KKM with its opening time, a nullable closure time, an encryption
 * key and a nullable last Heartbit time.
 */
using com.aldalin.brasalor.Domain.Entities.KKMs;
using System;

namespace com.aldalin.brasalor.Domain.Entities.NFD
{
    public class NFDConnection : AbstractDataObject
    {
        #region Properties

        public virtual KKM KKM { get; set; }
        public virtual DateTime OpeningDateTime { get; set; }
        public virtual DateTime? ClosureDateTime { get; set; }
        public virtual Byte[] EncryptionKey { get; set; }
        public virtual DateTime? Heartbit { get; set; }

        #endregion
    }
}
