/*
 * Abstract base for a single decimal starting value tied to an ActualRegistrationCard; concrete
 * subclasses decide which value it stands for.
 */
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;
using System;

namespace com.aldalin.brasalor.Domain.Entities.Initializers
{
    [Serializable]
    public abstract class KKMInitialValue : AbstractDataObject
    {
        public virtual ActualRegistrationCard KKMRegistrationCard { get; set; }
        public virtual Decimal Value { get; set; }

        #region .ctor

        protected KKMInitialValue() : base() { }

        #endregion
    }
}
