/*
 * Abstract base that adds nothing to AbstractFiscalItem; OutgoingFiscalItem and
 * ServiceIncomeFiscalItem derive from it.
 */
using com.aldalin.brasalor.Domain.Entities.Catalogs.FiscalItems;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems
{
    public abstract class SimpleFiscalItem : AbstractFiscalItem
    {
        protected SimpleFiscalItem()
        {
        }
    }
}
