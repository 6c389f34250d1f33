/*
 * Converts a sequence of code strings into a list of TPSInterfaceDataType by looking each code up
 * with GetByCode, and passes any other source type to the base TypeConverter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using com.aldalin.brasalor.Domain.Entities.ThirdPartySystem;

namespace com.aldalin.brasalor.Domain.TypeConverters
{
	public class TPSInterfaceDataTypeTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return typeof(IEnumerable<string>).IsAssignableFrom(sourceType) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			IEnumerable<string> codes = value as IEnumerable<string>;

			if (codes != null)
				return codes.Select(x => TPSInterfaceDataType.GetByCode(x)).ToList();

			return base.ConvertFrom(context, culture, value);
		}
	}
}
