/*
 * Holds a parking period as a start and an end timestamp on top of the AbstractDomain base.
 */
using System;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Domains
{
	public class Parking : AbstractDomain
	{
		#region Variables
		/// <summary>
		/// Both fields are non-nullable, so until a caller sets them they read as
		/// DateTime.MinValue.
		/// </summary>
		private DateTime _StartDateTime;
		private DateTime _EndDateTime;
		#endregion

		#region Properties
		public virtual DateTime StartDateTime
		{
			get { return _StartDateTime; }
			set { _StartDateTime = value; }
		}

		public virtual DateTime EndDateTime
		{
			get { return _EndDateTime; }
			set { _EndDateTime = value; }
		}
		#endregion
	}
}
