/*
 * KKM-bound counter, via CounterWithKKMContext, that also records a Currency, which is stored
 * without any null check.
 */
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class BalanceCounter : CounterWithKKMContext
    {
        private Currency currency;
        
        public virtual Currency Currency
        {
            get { return currency; }
            set { currency = value; }
        }
    }
}
