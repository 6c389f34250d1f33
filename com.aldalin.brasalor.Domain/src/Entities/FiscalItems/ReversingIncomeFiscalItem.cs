using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.Entities.KKMs;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    /// <summary>
    /// Возврат прихода
    /// </summary>
    public class ReversingIncomeFiscalItem : SimpleFiscalItem
    {
    }
}
