using System;
using System.Globalization;

namespace com.aldalin.brasalor.Commons.Helpers.CommonObjects
{
    /// <summary>
    /// <para>             Contains helpers for manipulating common objects('System, System.Collections, System.Globalization, System.Linq, etc.') <br /><br /></para>
    /// </summary>
    public static class DateTimeHelper
    {
        #region Invariant-culture-based extension methods

        /// <summary>
        /// The invariant culture keeps separators and digits the same on every machine, whatever
        /// the thread culture is.
        /// </summary>
        public static string ToStringInvariant(DateTime source, String format)
        {
            return source.ToString(format, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Global-category-culture-based extension methods

        /// <summary>
        /// Converts the specified string representation of a date and time to its System.DateTime equivalent using the specified
        /// format ('format') and 'CultureInfo.InvariantCulture' format provider.
        /// 
        /// See also <see cref="DateTimeOffsetHelper.ISO8601_BASIC_DATE_TIME_FORMAT"/> property.<br /><br /></summary>
        /// <param name="source">A string containing a date and time to convert.</param>
        /// <param name="format">A specifier that defines the required format of 'source'.</param>
        /// <returns>An object that is equivalent to the date and time contained in 's', as
        /// specified by 'format'.</returns>  
        public static DateTime ParseStringInvariant(string source, string format)
        {
            // Parsing is exact. Text that does not match the format throws FormatException, and no
            // time zone is assumed from the current culture.
            return DateTime.ParseExact(source, format, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
