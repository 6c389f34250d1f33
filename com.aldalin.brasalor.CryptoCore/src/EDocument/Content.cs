/*
 * Content holder for XML serialisation. Type is written as an element. The raw byte array is
 * skipped by the serialiser and carried instead as Base64 text in the Data element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace com.aldalin.brasalor.CryptoCore.EDocument
{
	[XmlRoot("Content")]
	public class Content
	{
		public Content()
		{
			// Starting with an empty array lets a new object serialise as an empty Data element,
			// because Convert.ToBase64String throws on null.
			Data = new byte[] { };
		}

		private string type;
		[XmlElement("Type")]
		public string Type
		{
			get { return type; }
			set { type = value; }
		}

		private byte[] data;
		[XmlIgnore]
		public byte[] Data
		{
			get { return data; }
			set { data = value; }
		}

		[XmlElement("Data")]
		public string SerializedData
		{
			get { return Convert.ToBase64String(Data); }
			set { Data = Convert.FromBase64String(value); }
		}

	}
}
