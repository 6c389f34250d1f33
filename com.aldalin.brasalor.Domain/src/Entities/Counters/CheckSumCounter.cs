/*
 * Counter kept in a KKM context that also references a Currency.
 */
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class CheckSumCounter : CounterWithKKMContext
    {
        public virtual Currency Currency { get; set; }
    }
}
