using System;
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;
using com.aldalin.brasalor.Domain.Entities.Reports;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports.ZReport
{
  /// <summary>
  /// Report for a single WorkSession; Accumulations holds its accumulated totals, and ReportDataXml
  /// keeps the report body as raw bytes next to a CheckSum.
  /// </summary>
  public class ZReport : PeriodReport
  {
    //Регистрационная карта ККТ
    public virtual AbstractRegistrationCard KKMRegistrationCard { get; set; }

    //Рабочая смена, за которую построенен отчет
    public virtual WorkSession WorkSession { get; set; }

    //Итого. Сумма
    public virtual Decimal TotalEnc { get; set; }

    //Выручка. Сумма
    public virtual Decimal RevenueEnc { get; set; }

    //Суммарное накопление итогов
    public virtual Decimal AccumulatedTotalEnc { get; set; }
    
    //Баланс денежных средств в кассовой смене
    public virtual Decimal BalanceEnc { get; set; }

    //The report data xml
    public virtual Byte[] ReportDataXml { get; set; }

    //Контрольная сумма всего отчета
    public virtual Int64 CheckSum { get; set; }

    //Накопления
    public virtual IList<Accumulations.Accumulation> Accumulations { get; set; }
  }
}
