/*
 * SimpleFiscalItem subtype marked IReversableFiscalItem, with no members of its own.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.Entities.Nodes;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
  public class ServiceOutgoingFiscalItem : SimpleFiscalItem, IReversableFiscalItem
  {
  }
}
