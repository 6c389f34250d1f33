/*
 * SimpleFiscalItem subtype that adds no members and implements no extra interface.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    public class ReversingOutgoingFiscalItem : SimpleFiscalItem
    {}
}
