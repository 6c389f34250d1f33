/*
 * A CounterWithKKMContext subtype with no members of its own.
 */
namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class OperationsReportCounter : CounterWithKKMContext
    {
    }
}
