/*
 * Fiscal item subtype marked as IReversableFiscalItem that adds no members.
 */
using com.aldalin.brasalor.Domain.Entities.Catalogs.FiscalItems;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    public class ExchangeFiscalItem : AbstractFiscalItem, IReversableFiscalItem
    {
    }
}
