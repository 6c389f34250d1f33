using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards
{
    /// <summary>
    /// Reference entry for a deregistration reason. It can be switched off through Enabled.
    /// </summary>
    public class DeregistrationReason: AbstractDataObject, IEnableable
    {
        public virtual string Code { get; set; }

        public virtual string Name { get; set; }

        public virtual bool Enabled { get; set; }

        /// <summary>
        /// A plain flag. What it means is decided by the code that reads it.
        /// </summary>
        public virtual bool RequiresAdditionalDescription { get; set; }

        /// <summary>
        /// <para>Флаг указывающий, нужно ли игнорировать регистрационные карты КАССОВЫХ APM при снятии.</para>
        /// <para>КАССОВЫЙ APM - работает только с сервером учета, без работающего стороннего программного обеспечения</para>
        /// </summary>
        public virtual bool ShouldIgnoreRegistrationCard { get; set; }
    }
}
