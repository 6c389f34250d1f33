/*
 * Catalog entry for a registration reason: a code, a name, an enabled flag and a flag saying
 * whether the reason needs extra description text.
 */
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards
{
	public class RegistrationReason : AbstractDataObject, IEnableable
	{
		#region Variables
		private string _Code;
		private string _Name;
		private bool _Enabled;
		/// <summary>
		/// Only stored here and false by default; nothing in this class requires the description to
		/// be present.
		/// </summary>
		private bool _RequiresAdditionalDescription;
		#endregion

		#region Properties
		public virtual string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		public virtual string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public virtual bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}

		public virtual bool RequiresAdditionalDescription
		{
			get { return _RequiresAdditionalDescription; }
			set { _RequiresAdditionalDescription = value; }
		}  
		#endregion
	}
}
