/*
 * Configures a streaming interface of a third-party system: which data types it carries, its
 * packet size and whether items are uploaded.
 */
using System.Collections.Generic;
using System.ComponentModel;
using com.aldalin.brasalor.Domain.TypeConverters;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces
{
	public class TPSDataStreamingInterface : TPSAbstractInterface
	{
		#region Variables
		private IList<TPSInterfaceDataType> _DataTypes;
		private int _PacketSize;
		private bool _UploadItems; 
		#endregion

		#region Properties
		/// <summary>
		/// Lets TypeConverter-aware code turn a sequence of code strings into this list through
		/// TPSInterfaceDataTypeTypeConverter.
		/// </summary>
		[TypeConverter(typeof(TPSInterfaceDataTypeTypeConverter))]
		public virtual IList<TPSInterfaceDataType> DataTypes
		{
			get { return _DataTypes; }
			set { _DataTypes = value; }
		}

		public virtual int PacketSize
		{
			get { return _PacketSize; }
			set { _PacketSize = value; }
		}

		public virtual bool UploadItems
		{
			get { return _UploadItems; }
			set { _UploadItems = value; }
		} 
		#endregion
	}
}
