/*
 * Describes a department of a taxpayer: its code, name, taxation setting, address, contact text
 * and an enabled flag, tied to an entity context. It implements IHasEntityContext and IEnableable,
 * and each property simply stores and returns its backing field.
 */
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.Users;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Clients.Structure
{
	public class Department : AbstractDataObject, IHasEntityContext, IEnableable
	{
		#region Variables
		private EntityContext _EntityContext;
		/// <summary>
		/// TaxPayer and Taxation are held as object references, not as codes, and stay null until
		/// assigned.
		/// </summary>
		private TaxPayer _TaxPayer;
		private string _Code;
		private string _Name;
		private Taxation _Taxation;
		private string _Address;
		private string _ContactInformation;
		/// <summary>
		/// False by default, so a new instance counts as disabled until Enabled is set.
		/// </summary>
		private bool _Enabled;
		#endregion

		#region Properties
		public virtual EntityContext EntityContext
		{
			get { return _EntityContext; }
			set { _EntityContext = value; }
		}

		public virtual TaxPayer TaxPayer
		{
			get { return _TaxPayer; }
			set { _TaxPayer = value; }
		}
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

		public virtual Taxation Taxation
		{
			get { return _Taxation; }
			set { _Taxation = value; }
		}

		public virtual string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}

		public virtual string ContactInformation
		{
			get { return _ContactInformation; }
			set { _ContactInformation = value; }
		}

		public virtual bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}
		#endregion
	}
}
