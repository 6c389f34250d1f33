/*
 * Adds one account-number string to the AbstractDomain base; the property stores and returns it
 * unchanged.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Domains
{
	public class Service : AbstractDomain
	{
		#region Variables
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private string _AccountNumber;
		#endregion

		#region Properties
		public virtual string AccountNumber
		{
			get { return _AccountNumber; }
			set { _AccountNumber = value; }
		}
		#endregion
	}
}
