using ItemType = com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems.SimpleFiscalItem;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    /// <summary>
    /// ItemType aliases SimpleFiscalItem; unlike ReversingOutgoingFiscalItem, this class also
    /// implements IReversableFiscalItem.
    /// </summary>
    public class IncomeFiscalItem : ItemType, IReversableFiscalItem
    {}
}
