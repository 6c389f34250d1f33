/*
 * Another CounterWithKKMContext subtype with no members; only its type separates it.
 */
namespace com.aldalin.brasalor.Domain.Entities.Counters
{
	public class XReportCounter : CounterWithKKMContext
	{}
}
