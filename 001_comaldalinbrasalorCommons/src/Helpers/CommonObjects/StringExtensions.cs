using System;
using System.Text;

namespace com.aldalin.brasalor.Commons.Helpers.CommonObjects
{
    /// <summary>
    /// 'String.Split(char, StringSplitOptions)' as newer frameworks have it; .NET Framework has only the char-array form.
    /// </summary>
    public static class StringSplitExtensions
    {
        public static string[] Split(this string source, char separator, StringSplitOptions options)
        {
            return source.Split(new[] { separator }, options);
        }
    }

    /// <summary>
    /// Formatting and encoding helpers for strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>'String.Format' with the invariant culture, the string being the format.</summary>
        public static string FillWith(this string format, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>The string's bytes in the given encoding.</summary>
        public static byte[] GetBytes(this string source, Encoding encoding)
        {
            return encoding.GetBytes(source);
        }
    }
}
