using com.aldalin.brasalor.Domain.Entities.Catalogs.FiscalItems;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.OFDSyncQueue
{
  /// <summary>
  /// Очередь синхронизации фискальных операций с ОФД
  /// </summary>
  public class FiscalItemOFDSyncQueue : AbstractOFDSyncQueue
  {
    /// <summary>
    /// Фискальная операция
    /// </summary>
    public virtual AbstractFiscalItem FiscalItem { get; set; }
  }
}
