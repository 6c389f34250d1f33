/*
 * Tax entry tied to a single item through Item; that link is all it adds to AbstractTax.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes
{
    public class ItemTax : AbstractTax
    {
        public virtual AbstractItem Item { get; set; }
    }
}
