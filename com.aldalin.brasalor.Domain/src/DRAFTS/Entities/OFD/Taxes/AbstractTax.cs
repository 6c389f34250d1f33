using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes.Enums;
using System;
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes
{
    /// <summary>
    /// Base for taxes on a receipt.
    /// </summary>
    public abstract class AbstractTax : AbstractDataObject
    {
        public virtual TaxType TaxType { get; set; }

        public virtual TaxationType TaxationType { get; set; }

        /// <summary>
        /// Ставка НДС в процентах
        /// </summary>
        /// <remarks>
        /// Percent is a long, so only whole rates fit. For example, 12 means 12%, and 12.5 cannot
        /// be stored.
        /// </remarks>
        public virtual long Percent { get; set; }

        /// <summary>
        /// Sum is kept apart from Percent. Nothing here works one out from the other.
        /// </summary>
        public virtual Decimal Sum { get; set; }

        public virtual bool IsInTotalSum { get; set; }
    }
}
