/*
 * Fiscal item that points to the AbstractFiscalItem it reverses through a single reference, which
 * is null until set.
 */
using com.aldalin.brasalor.Domain.Entities.Catalogs.FiscalItems;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
	public class ReversingFiscalItem : AbstractFiscalItem
	{
		#region Variables
		private AbstractFiscalItem _ReversedFiscalItem;
		#endregion

		#region Properties
		public virtual AbstractFiscalItem ReversedFiscalItem
		{
			get { return _ReversedFiscalItem; }
			set { _ReversedFiscalItem = value; }
		}
		#endregion
	}
}
