using com.aldalin.brasalor.Domain.Entities.KKMs;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Initializers
{
    /// <summary>
    /// Начальное значение накопления в ККМ
    /// </summary>
    public class InitialAccumulation : KKMInitialValue
    {
        /// <summary>
        /// Валюта
        /// </summary>
        private Currency currency;

        /// <summary>
        /// Валюта
        /// </summary>
        virtual public Currency Currency
        {
            // Virtual so a mapping proxy can override it; the currency is kept per accumulation
            // value, so one register may hold one record per currency.
            get { return currency; }
            set { currency = value; }
        }
    }
}
