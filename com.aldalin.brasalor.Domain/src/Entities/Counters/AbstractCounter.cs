/*
 * Abstract base for counters that holds only an integer CounterValueId; CounterWithKKMContext, and
 * through it BalanceCounter and ZReportCounter, derive from it.
 */
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public abstract class AbstractCounter : AbstractDataObject
    {
        private int counterValueId;

        public virtual int CounterValueId
        {
            get { return counterValueId; }
            set { counterValueId = value; }
        }

        protected AbstractCounter()
        {
        }
    }
}
