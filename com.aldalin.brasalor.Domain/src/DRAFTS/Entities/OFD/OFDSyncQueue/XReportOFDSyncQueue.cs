using com.aldalin.brasalor.Domain.Entities.Catalogs.FiscalItems;
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.OFDSyncQueue
{
  /// <summary>
  /// Очередь синхронизации X-отчетов с ОФД
  /// </summary>
  public class XReportOFDSyncQueue : AbstractOFDSyncQueue
  {
    /// <summary>
    /// Дата и время запроса
    /// </summary>
    public virtual DateTime RequestedDateTime { get; set; }
  }
}
