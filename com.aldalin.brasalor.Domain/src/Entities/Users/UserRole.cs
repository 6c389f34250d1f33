/*
 * Defines a fixed set of user roles as a type-safe enumeration. Each static readonly role
 * registers itself, keyed by its trimmed code, in a shared static dictionary when it is
 * constructed. Lookup by code, the code and value lists, equality and the operators all rest on
 * that dictionary and on Code. The constructor is private, so the roles declared here are the only
 * instances.
 */
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalor.Domain.Entities.Users
{
	public sealed class UserRole
	{
		#region Variables
		private string _Code;
		private string _Name;
		private string _EntityContextName;
		/// <summary>
		/// Starts null; the first role constructor creates it, and the static role fields then fill
		/// it in declaration order.
		/// </summary>
		private static Dictionary<string, UserRole> _Map; 
		#endregion

		#region Properties
		public string Code
		{
			get { return _Code; }
			private set { _Code = value; }
		}

		public string Name
		{
			get { return _Name; }
			private set { _Name = value; }
		}

		public string EntityContextName
		{
			get { return _EntityContextName; }
			private set { _EntityContextName = value; }
		}

		private static Dictionary<string, UserRole> Map
		{
			get { return _Map; }
			set { _Map = value; }
		} 
		#endregion

		#region Static properties
		public static List<string> Codes
		{
			// Codes and Values build a new list on each read, so changing the list leaves the
			// registry untouched.
			get { return Map.Keys.ToList(); }
		}


		public static List<UserRole> Values
		{
			get { return Map.Values.ToList(); }
		} 
		#endregion

		#region Roles
		// ADMIN AREA ROLES
		public static readonly UserRole AdminAreaAdmin = new UserRole("ADMIN_ADMIN_AREA", "Администратор РМАС", typeof(AdminAreaContext).Name);
		public static readonly UserRole AdminAreaOperator = new UserRole("OPERATOR_ADMIN_AREA", "Оператор РМАС", typeof(AdminAreaContext).Name);

		// CLIENT AREAS ROLES
		public static readonly UserRole ClientAreaAdmin = new UserRole("ADMIN_CLIENT_AREA", "Администратор РМКС", typeof(ClientAreaContext).Name);
		public static readonly UserRole ClientAreaOperator = new UserRole("OPERATOR_CLIENT_AREA", "Оператор РМКС", typeof(ClientAreaContext).Name);

		// TAXATION AREA ROLES
		public static readonly UserRole TaxationAreaAdmin = new UserRole("ADMIN_TAXATION_AREA", "Администратор РМНИ", typeof(TaxationAreaContext).Name);
		public static readonly UserRole TaxInspector = new UserRole("TAX_INSPECTOR", "Налоговый инспектор", typeof(TaxationAreaContext).Name);

		// HELP DESK AREA ROLES
		public static readonly UserRole HelpDeskAreaAdmin = new UserRole("ADMIN_HELP_DESK_AREA", "Администратор РМТС", typeof(HelpDeskAreaContext).Name);
		public static readonly UserRole TechnicalSpecialist = new UserRole("TECHNICAL_SPECIALIST", "Специалист технической поддержки", typeof(HelpDeskAreaContext).Name); 
		#endregion

		#region Constructors
		private UserRole(string code, string name, string entityContextName)
		{
			// The null checks run before Trim, which would throw on null; empty strings pass.
			if (code == null)
				throw new Exception("Значение поля 'Code' не может быть NULL.");

			if (name == null)
				throw new Exception("Значение поля 'Name' не может быть NULL.");

			if (entityContextName == null)
				throw new Exception("Значение поля 'EntityContextName' не может быть NULL.");


			// The trimmed code becomes the key, so GetByCode must be given the trimmed form.
			Code = code.Trim();
			Name = name.Trim();
			EntityContextName = entityContextName.Trim();


			if (Map == null)
				Map = new Dictionary<string, UserRole>();

			// A repeated code throws during static initialization, which surfaces as a
			// TypeInitializationException on first use of UserRole.
			if (Map.ContainsKey(Code))
				throw new Exception("Значение поля 'Code' должно быть уникальным.");

			Map.Add(Code, this);
		} 
		#endregion

		#region Static methods
		public static UserRole GetByCode(string code)
		{
			// Returns null for an unknown code; a null code makes ContainsKey throw
			// ArgumentNullException.
			if (Map.ContainsKey(code))
				return Map[code];
			else
				return null;
		} 
		#endregion

		#region Core Object methods

		public override bool Equals(object obj)
		{
			return Equals(obj as UserRole);
		}

		public bool Equals(UserRole other)
		{
			if (ReferenceEquals(other, null))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// Distinct objects are equal only when their codes match; codes are unique in the map,
			// so in practice only the same instance is equal.
			if (other.Code == Code)
				return object.Equals(other.Code, Code);

			return false;
		}

		public override string ToString()
		{
			return Code;
		}

		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}

		#endregion

		#region Overloaded operator
		public static bool operator ==(UserRole x, UserRole y)
		{
			// It uses is rather than == null, which would call this operator again; is gives false
			// for null, so null == null is true and null == role is false.
			if (x is UserRole)
				return x.Equals(y);

			return y is UserRole ? false : true;
		}

		public static bool operator !=(UserRole x, UserRole y)
		{
			return !(x == y);
		}
		#endregion

	}
}
