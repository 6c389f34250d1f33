using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    /// <summary>
    /// Unlike ReversingOutgoingFiscalItem, this class also implements IReversableFiscalItem.
    /// </summary>
    public class IncomeFiscalItem : SimpleFiscalItem, IReversableFiscalItem
    {}
}
