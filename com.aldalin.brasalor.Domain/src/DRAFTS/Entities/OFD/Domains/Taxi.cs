/*
 * Domain entity that holds a car number, a current fee and an order flag alongside its inherited
 * Id.
 */
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Domains
{
    public class Taxi : AbstractDomain
    {
        #region Properties

        public virtual String CarNumber { get; set; }

        public virtual Decimal CurrentFee { get; set; }
        public virtual Boolean IsOrder { get; set; }

        #endregion
    }
}
