/*
 * Domain entity that adds a correction number, a correction amount and a card number to the fields
 * it inherits from AbstractDomain.
 */
using System;
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Domains
{
    public class GasOil : AbstractDomain
    {
        public virtual String CorrectionNumber { get; set; }
        public virtual Decimal CorrectionSum { get; set; }
        public virtual String CardNumber { get; set; }
    }
}
