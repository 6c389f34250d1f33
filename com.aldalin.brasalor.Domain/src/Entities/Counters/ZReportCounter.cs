/*
 * KKM-bound counter with no members beyond CounterWithKKMContext's KKM and CounterValueId.
 */
namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class ZReportCounter : CounterWithKKMContext
    {
    }
}
