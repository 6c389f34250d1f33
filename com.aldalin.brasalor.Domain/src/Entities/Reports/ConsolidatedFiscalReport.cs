using com.aldalin.brasalor.Domain.Entities.Others;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
  //Суммарный фискальный отчет
  public class ConsolidatedFiscalReport : PeriodReport
  {
    //Налоговая
    public virtual Taxation Taxation { get; set; }

    //Налогоплательщик
    public virtual TaxPayer TaxPayer { get; set; }
  }
}
