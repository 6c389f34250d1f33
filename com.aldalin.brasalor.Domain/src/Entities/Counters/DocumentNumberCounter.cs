/*
 * KKM-context counter that adds nothing to CounterWithKKMContext.
 */
namespace com.aldalin.brasalor.Domain.Entities.Counters
{
	public class DocumentNumberCounter : CounterWithKKMContext
	{
	}
}
