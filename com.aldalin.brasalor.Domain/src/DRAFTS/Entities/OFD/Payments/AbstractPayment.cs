/*
 * Gives payments a decimal sum and a link to an Entry on top of the inherited Id; Tare is a
 * concrete payment that adds nothing more.
 */
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries;
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Payments
{
    public abstract class AbstractPayment : AbstractDataObject
    {
		public virtual Decimal Sum { get; set; }
		public virtual Entry Entry { get; set; }

		protected AbstractPayment() : base() { }
	}

	public class Tare : AbstractPayment
	{
		public Tare() : base() { }
	}
}
