/*
 * Converts a sequence of role code strings into a List of UserRole by calling UserRole.GetByCode
 * on each code. Any other source type falls through to the base TypeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using com.aldalin.brasalor.Domain.Entities.Users;

namespace com.aldalin.brasalor.Domain.TypeConverters
{
  public class UserRolesTypeConverter : TypeConverter
  {
    public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      // Accepts any type assignable to IEnumerable<String>, such as String[] or List<String>. A
      // single String is IEnumerable<Char>, so it is not accepted here.
      return typeof(IEnumerable<String>).IsAssignableFrom(sourceType) || base.CanConvertFrom(context, sourceType);
    }

    public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
    {
      var codes = value as IEnumerable<String>;
      // Each element is the GetByCode result for its code, in input order; ToList evaluates the
      // sequence at once.
      return codes == null
        ? base.ConvertFrom(context, culture, value)
        : codes.Select(UserRole.GetByCode).ToList();
    }
  }
}
