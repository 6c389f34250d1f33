using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes
{
  /// <summary>
  /// Начисленный налог записи
  /// </summary>
  public class EntryTax : AbstractTax
  {
    /// <summary>
    /// Запись, для которой начислен налог
    /// </summary>
    public virtual Entry Entry { get; set; }
  }
}
