/*
 * Counter with a taxpayer context that adds no members of its own.
 */
namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class ConsolidatedFiscalReportCounter : CounterWithTaxPayerContext
    {
    }
}
