/*
 * Describes one running service by name, machine name, physical path and URL, all plain strings
 * stored without checks or normalization.
 */
namespace com.aldalin.brasalor.Domain.Entities.Others
{
	public class ServiceInstance : AbstractDataObject
	{
		#region Variables
		private string _Name;
		private string _MachineName;
		private string _PhysicalPath;
		/// <summary>
		/// Kept as text rather than a Uri, so it is never parsed or validated here.
		/// </summary>
		private string _Url; 
		#endregion

		#region Properties
		public virtual string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public virtual string MachineName
		{
			get { return _MachineName; }
			set { _MachineName = value; }
		}

		public virtual string PhysicalPath
		{
			get { return _PhysicalPath; }
			set { _PhysicalPath = value; }
		}

		public virtual string Url
		{
			get { return _Url; }
			set { _Url = value; }
		}
		#endregion
	}
}
