using ItemType = com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems.SimpleFiscalItem;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    /// <summary>
    /// Same SimpleFiscalItem base, but it does not implement IReversableFiscalItem.
    /// </summary>
    public class ReversingOutgoingFiscalItem : ItemType
    {}
}
