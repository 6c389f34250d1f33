/*
 * Concrete fiscal item that implements IReversableFiscalItem and declares no members of its own.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    public class ServiceIncomeFiscalItem : SimpleFiscalItem, IReversableFiscalItem
    {
    }
}
