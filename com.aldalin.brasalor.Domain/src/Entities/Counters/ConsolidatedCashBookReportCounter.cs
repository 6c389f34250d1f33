/*
 * Counter type that takes all its state from CounterWithTaxPayerContext and adds nothing.
 */
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Counters
{
  public class ConsolidatedCashBookReportCounter : CounterWithTaxPayerContext
  {
  }
}
