/*
 * Commodity line that links an Entry and an AbstractModifier and holds a code, section code,
 * quantity, price and excise stamp. Code is nullable, so it may be absent, and Quantity is an
 * Int64, so only whole quantities fit.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items
{
    public class Commodity : AbstractItem
    {
        public virtual Entry Entry { get; set; }
        public virtual Int64? Code { get; set; }
        public virtual String SectionCode { get; set; }
        public virtual Int64 Quantity { get; set; }
        public virtual Decimal Price { get; set; }
        public virtual AbstractModifier Modifier { get; set; }
        public virtual String ExciseStamp { get; set; }
    }
}
