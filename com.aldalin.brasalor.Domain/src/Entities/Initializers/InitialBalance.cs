using com.aldalin.brasalor.Domain.Entities.KKMs;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Initializers
{
    /// <summary>
    /// Начальное значение остатка в ККМ
    /// </summary>
    public class InitialBalance : KKMInitialValue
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
            // Virtual for proxy support; the opening balance is held per currency, one record
            // each.
            get { return currency; }
            set { currency = value; }
        }
    }
}
