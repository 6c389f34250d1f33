using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using com.aldalin.brasalor.Commons.Serialization.Base64;

namespace com.aldalin.brasalor.CryptoCore.EDocument
{
	[XmlRoot("EDocument")]
	public class EDocumentPrototype
	{
		private const string SigningDateTimeFormat = "dd.MM.yyyy HH:mm:ss,fff 'GMT'zzz";

		[XmlElement("Name")]
		public string SerializedName { get; set; }

		/// <summary>
		/// Stored as Base64 of UTF-16 when it has any letter outside a–z/A–Z, so "Отчёт" becomes 10
		/// bytes and 16 Base64 characters. The getter decodes Base64 only into what the setter
		/// encodes (text with such a letter that gives back the same Base64), else it returns the raw
		/// text, so "Test" stays "Test".
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get
			{
				try
				{
					var name = Encoding.Unicode.GetString(Convert.FromBase64String(SerializedName));
					return IsStoredAsBase64(name) && Convert.ToBase64String(Encoding.Unicode.GetBytes(name)) == SerializedName ? name : SerializedName;
				}
				catch
				{
					return SerializedName;
				}
			}
			set
			{
				SerializedName = IsStoredAsBase64(value)
									 ? Convert.ToBase64String(Encoding.Unicode.GetBytes(value))
									 : value;
			}
		}

		/// <summary>A name with any letter outside a–z/A–Z is stored as Base64.</summary>
		private static bool IsStoredAsBase64(string name)
		{
			return name.Any(c => char.IsLetter(c) && !System.Text.RegularExpressions.Regex.IsMatch(new string(c, 1), "^[a-zA-Z]+$"));
		}

		/// <summary>
		/// Always written as Base64 of UTF-8, and a null Description is written as empty. Reading
		/// throws FormatException on invalid Base64.
		/// </summary>
		[XmlElement("Description")]
		public string SerializedDescription
		{
			get
			{
				var bytes = Encoding.UTF8.GetBytes(Description ?? string.Empty);
				return Convert.ToBase64String(bytes);
			}
			set
			{
				var bytes = Convert.FromBase64String(value);
				Description = Base64Extensions.Decode(Encoding.UTF8, bytes);
			}
		}

		[XmlIgnore]
		public string Description { get; set; }

		[XmlElement("Content")]
		public Content Content { get; set; }

		#region Время подписания

		[XmlIgnore]
		public DateTime SigningDateTime { get; set; }

		/// <summary>
		/// The same format is used both ways: day.month.year, then the time with milliseconds after
		/// a comma, then GMT and the offset, e.g. GMT+03:00.
		/// </summary>
		[XmlElement("SigningDateTime")]
		public string SigningTimeStamp
		{
			get
			{
				return DateTimeHelper.ToStringInvariant(SigningDateTime, SigningDateTimeFormat);
			}
			set
			{
				SigningDateTime = DateTimeHelper.ParseStringInvariant(value, SigningDateTimeFormat);
			}
		}

		#endregion

		public EDocumentPrototype()
		{
			this.Name = "";
			this.Description = "";
			this.Content = new Content();
		}

		public EDocumentPrototype SetName(string value)
		{
			this.Name = value;
			return this;
		}

		public EDocumentPrototype SetDescription(string value)
		{
			this.Description = value;
			return this;
		}

		public EDocumentPrototype SetSigningDateTime(DateTime value)
		{
			this.SigningDateTime = value;
			return this;
		}
	}
}
