namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    // Счетчик для получения порядкового номера сводного отчета реализации за период
    public class SummaryCashBookReportCounter : CounterWithTaxPayerContext
    {
    }
}
