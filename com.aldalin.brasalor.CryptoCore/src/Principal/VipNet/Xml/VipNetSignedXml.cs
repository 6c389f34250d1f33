/*
 * Extends SignedXml so that keys taken from certificates in KeyInfo become
 * VipNetAsymmetricAlgorithmKey objects. SignedXml signature checking keeps calling GetPublicKey
 * until it returns null. Each call here resumes where the last one stopped. It first tries the
 * remaining certificates of the current X509Data clause, then moves on to further KeyInfo clauses,
 * returning RSA or DSA key values directly. The position is kept in private properties, which the
 * constructors seed by reflection from the matching private fields of the base class.
 */
using System.Collections;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml
{
	/// <summary>
	/// Класс, расширяющий .Net SignedXml. Нужен для корректной сериализации/десериализации в ViPNet CSP
	/// </summary>
	public class VipNetSignedXml : SignedXml
	{
		/// <summary>
		/// This is the position within the KeyInfo clauses, kept across calls so that each clause
		/// is visited once.
		/// </summary>
		private IEnumerator KeyInfoEnum { get; set; }

		/// <summary>
		/// This holds the certificates of the X509Data clause being walked and is replaced for each
		/// such clause.
		/// </summary>
		private X509Certificate2Collection X509Collection { get; set; }

		/// <summary>
		/// This is the position within X509Collection, kept so that the next call continues with
		/// the following certificate.
		/// </summary>
		private IEnumerator X509Enum { get; set; }

		/// <summary>
		/// This value is passed to every key built from a certificate; it stays false with the
		/// parameterless constructor.
		/// </summary>
		private bool UseLocalMachineKeyStore { get; set; }

		public VipNetSignedXml()
			: base()
		{
			this.Initialize();
		}

		public VipNetSignedXml(XmlDocument document, bool useLocalMachineKeyStore)
			: base(document)
		{
			this.UseLocalMachineKeyStore = useLocalMachineKeyStore;
			this.Initialize();
		}

		public VipNetSignedXml(XmlElement elem, bool useLocalMachineKeyStore)
			: base(elem)
		{
			this.UseLocalMachineKeyStore = useLocalMachineKeyStore;
			this.Initialize();
		}

		protected override AsymmetricAlgorithm GetPublicKey()
		{
			if (this.KeyInfo == null)
			{
				throw new CryptographicException("Отсутствует информация о контейнере открытого ключа");
			}

			// Leftover certificates from an earlier X509Data clause are used before any further
			// clause is read.
			if (this.X509Enum != null)
			{
				var nextCertificatePublicKey = this.GetNextCertificatePublicKey();
				if (nextCertificatePublicKey != null)
				{
					return nextCertificatePublicKey;
				}
			}

			// The enumerator is created on the first call when reflection left it null.
			if (this.KeyInfoEnum == null)
			{
				this.KeyInfoEnum = this.KeyInfo.GetEnumerator();
			}

			while (this.KeyInfoEnum.MoveNext())
			{
				var rsaKeyValue = this.KeyInfoEnum.Current as RSAKeyValue;
				if (rsaKeyValue != null)
				{
					return rsaKeyValue.Key;
				}

				var dsaKeyValue = this.KeyInfoEnum.Current as DSAKeyValue;
				if (dsaKeyValue != null)
				{
					return dsaKeyValue.Key;
				}

				var keyInfoX509Data = this.KeyInfoEnum.Current as KeyInfoX509Data;
				if (keyInfoX509Data != null)
				{
					// BuildBagOfCerts - метод из библиотеки .Net. Мы его вызываем рефлексией,
					// т.к. он недоступен из данного контекста
					this.X509Collection = this.BuildBagOfCerts(keyInfoX509Data, CertUsageType.Verification);
					// Only a non-empty collection replaces X509Enum, so an empty clause leaves the
					// previous enumerator in place.
					if (this.X509Collection.Count > 0)
					{
						this.X509Enum = this.X509Collection.GetEnumerator();
						var nextCertificatePublicKey = this.GetNextCertificatePublicKey();
						if (nextCertificatePublicKey != null)
						{
							return nextCertificatePublicKey;
						}
					}
				}
			}

			// Returning null tells the base class that no more keys remain to try.
			return null;
		}

		private AsymmetricAlgorithm GetNextCertificatePublicKey()
		{
			// Мы переопределили метод SignedXml.GetPublicKey, потому что здесь используется
			// X509Certificate2Enumerator вместо IEnumerator ( cur.Current as X509Certificate2 )
			// X509Certificate2Enumerator не работает с ViPNet CSP - X509Certificate2Enumerator(...).Current всегда возвращает null
			while (this.X509Enum.MoveNext())
			{
				var x509Certificate = (X509Certificate2)this.X509Enum.Current;
				if (x509Certificate != null)
				{
					return new VipNetAsymmetricAlgorithmKey(x509Certificate, UseLocalMachineKeyStore);
				}
			}

			return null;
		}

		/// <summary>
		/// Each step fills only a property that is still null, and each step reads a different base
		/// field, so the order does not affect the result.
		/// </summary>
		protected void Initialize()
		{
			this.InitializeX509Collection();
			this.InitializeKeyInfoEnum();
			this.InitializeX509Enum();
		}

		/// <summary>
		/// Passes the usage as its int value; when the type or method cannot be found, an empty
		/// collection comes back and that clause yields no key.
		/// </summary>
		private X509Certificate2Collection BuildBagOfCerts(KeyInfoX509Data data, CertUsageType certUsageType)
		{
			var typeFromAssembly = typeof(SignedXml).Assembly.GetType("System.Security.Cryptography.Xml.Utils");
			if (typeFromAssembly != null)
			{
				var method = typeFromAssembly.GetMethod("BuildBagOfCerts", BindingFlags.NonPublic | BindingFlags.Static);
				if (method != null)
				{
					return (X509Certificate2Collection)method.Invoke(null, new object[]
					{
						data,
						(int)certUsageType
					});
				}
			}

			return new X509Certificate2Collection();
		}

		private void InitializeX509Collection()
		{
			if (X509Collection == null)
			{
				// These field names are private to SignedXml; when GetField finds no such field,
				// the property simply stays null.
				var fieldInfo = typeof(SignedXml).GetField("m_x509Collection", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fieldInfo != null)
				{
					X509Collection = (X509Certificate2Collection)fieldInfo.GetValue(this);
				}
			}
		}

		private void InitializeKeyInfoEnum()
		{
			if (KeyInfoEnum == null)
			{
				var fieldInfo = typeof(SignedXml).GetField("m_keyInfoEnum", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fieldInfo != null)
				{
					KeyInfoEnum = (IEnumerator)fieldInfo.GetValue(this);
				}
			}
		}

		private void InitializeX509Enum()
		{
			if (X509Enum == null)
			{
				var fieldInfo = typeof(SignedXml).GetField("m_x509Enum", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fieldInfo != null)
				{
					X509Enum = (IEnumerator)fieldInfo.GetValue(this);
				}
			}
		}
	}
}
