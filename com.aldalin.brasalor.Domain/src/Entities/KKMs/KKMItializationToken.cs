/*
 * Records a token issued for a KKM: an integer value, its creation time, and optional clearing and
 * expiration times.
 */
using System;

namespace com.aldalin.brasalor.Domain.Entities.KKMs
{
	public class KKMItializationToken : AbstractDataObject
	{
		#region Variables
		private KKM _KKM;
		private DateTime _CreationDateTime;
		/// <summary>
		/// Nullable, so null marks a token that has no clearing or expiration time recorded.
		/// </summary>
		private DateTime? _CrearingDateTime;
		private DateTime? _ExpirationDateTime;
		/// <summary>
		/// Defaults to 0; this class neither generates the value nor checks it.
		/// </summary>
		private int _Value; 
		#endregion

		#region Properties
		public virtual KKM KKM
		{
			get { return _KKM; }
			set { _KKM = value; }
		}

		public virtual DateTime CreationDateTime
		{
			get { return _CreationDateTime; }
			set { _CreationDateTime = value; }
		}

		public virtual DateTime? CrearingDateTime
		{
			get { return _CrearingDateTime; }
			set { _CrearingDateTime = value; }
		}

		public virtual DateTime? ExpirationDateTime
		{
			get { return _ExpirationDateTime; }
			set { _ExpirationDateTime = value; }
		}

		public virtual int Value
		{
			get { return _Value; }
			set { _Value = value; }
		} 
		#endregion
	}
}
