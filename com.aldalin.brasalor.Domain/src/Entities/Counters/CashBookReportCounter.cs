/*
 * Counter kept in a KKM context that adds no members of its own.
 */
namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class CashBookReportCounter : CounterWithKKMContext
    {
    }
}
