/*
 * Base token record that holds raw byte data for one KKM together with its creation time.
 * NFDTemporaryToken is a subtype of it.
 */
using System;
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.KKMs;

namespace com.aldalin.brasalor.Domain.Entities.NFD.Tokens
{
    public abstract class AbstractNFDToken : AbstractDataObject
    {
        public virtual KKM KKM { get; set; }
        public virtual DateTime CreationDateTime { get; set; }
        public virtual Byte[] Data { get; set; }
    }
}
