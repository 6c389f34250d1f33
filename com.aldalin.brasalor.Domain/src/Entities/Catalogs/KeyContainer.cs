/*
 * Stores a certificate record: a code and name, an enabled flag, certificate attributes (version,
 * serial number, signature algorithm, issuer, subject, validity window, key usages, thumbprint),
 * the raw public and private key files with their update times, the user who uploaded them and the
 * owning entity context. It implements IEnableable and IHasEntityContext, so code that works
 * through those interfaces can read its Enabled flag and context. Every property only stores and
 * returns its backing field, and no member checks that the attributes agree with the key files.
 */
using System;
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.Users;

namespace com.aldalin.brasalor.Domain.Entities.Catalogs
{
	public class KeyContainer : AbstractDataObject, IEnableable, IHasEntityContext
	{
		#region Variables
		private string _Code;
		private string _Name;
		private bool _Enabled;
		private DateTime _CreationDate;
		private string _Version;
		private string _SerialNumber;
		private string _SignatureAlgorithm;
		private string _Issuer;
		/// <summary>
		/// ValidFrom and ValidTo are nullable, so a missing validity bound reads as null rather
		/// than DateTime.MinValue.
		/// </summary>
		private DateTime? _ValidFrom;
		private DateTime? _ValidTo;
		private string _Subject;
		/// <summary>
		/// The class never creates this list, so it stays null until assigned; the getter hands out
		/// the same list instance, and adding to it changes this object's key usages.
		/// </summary>
		private List<CertificateKeyUsage> _KeyUsages;
		private string _Thumbprint;
		/// <summary>
		/// Nothing updates these times automatically; a caller that replaces a key file must set
		/// the matching time itself.
		/// </summary>
		private DateTime? _PublicKeyUpdatedDateTime;
		/// <summary>
		/// Both arrays are returned by reference, so writing into the array from the getter changes
		/// the stored key bytes.
		/// </summary>
		private byte[] _PublicKeyFile;
		private DateTime? _PrivateKeyUpdatedDateTime;
		private byte[] _PrivateKeyFile;
		private AbstractAreaUser _UploadedByUser;
		private EntityContext _EntityContext;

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

		public virtual DateTime CreationDate
		{
			get { return _CreationDate; }
			set { _CreationDate = value; }
		}

		public virtual string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		public virtual string SerialNumber
		{
			get { return _SerialNumber; }
			set { _SerialNumber = value; }
		}

		public virtual string SignatureAlgorithm
		{
			get { return _SignatureAlgorithm; }
			set { _SignatureAlgorithm = value; }
		}

		public virtual string Issuer
		{
			get { return _Issuer; }
			set { _Issuer = value; }
		}

		public virtual DateTime? ValidFrom
		{
			get { return _ValidFrom; }
			set { _ValidFrom = value; }
		}

		public virtual DateTime? ValidTo
		{
			get { return _ValidTo; }
			set { _ValidTo = value; }
		}

		public virtual string Subject
		{
			get { return _Subject; }
			set { _Subject = value; }
		}

		public virtual List<CertificateKeyUsage> KeyUsages
		{
			get { return _KeyUsages; }
			set { _KeyUsages = value; }
		}

		public virtual string Thumbprint
		{
			get { return _Thumbprint; }
			set { _Thumbprint = value; }
		}

		public virtual DateTime? PublicKeyUpdatedDateTime
		{
			get { return _PublicKeyUpdatedDateTime; }
			set { _PublicKeyUpdatedDateTime = value; }
		}

		public virtual byte[] PublicKeyFile
		{
			get { return _PublicKeyFile; }
			set { _PublicKeyFile = value; }
		}

		public virtual DateTime? PrivateKeyUpdatedDateTime
		{
			get { return _PrivateKeyUpdatedDateTime; }
			set { _PrivateKeyUpdatedDateTime = value; }
		}

		public virtual byte[] PrivateKeyFile
		{
			get { return _PrivateKeyFile; }
			set { _PrivateKeyFile = value; }
		}

		public virtual AbstractAreaUser UploadedByUser
		{
			get { return _UploadedByUser; }
			set { _UploadedByUser = value; }
		}

		public virtual EntityContext EntityContext
		{
			get { return _EntityContext; }
			set { _EntityContext = value; }
		}
		#endregion
	}
}
