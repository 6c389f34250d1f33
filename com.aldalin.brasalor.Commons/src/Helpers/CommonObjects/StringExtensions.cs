using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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
    /// Formatting, encoding and JSON helpers for strings and their bytes.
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

        /// <summary>The bytes read as text in the given encoding.</summary>
        public static string GetString(this byte[] source, Encoding encoding)
        {
            return encoding.GetString(source);
        }

        /// <summary>Turns escaped line breaks ("\r\n", "\n", "\r" written as text) into real ones; null stays null.</summary>
        public static string DecodeLineBreaks(this string source)
        {
            return source?.Replace("\\r\\n", "\r\n").Replace("\\n", "\n").Replace("\\r", "\r");
        }

        /// <summary>True when the text is one JSON object.</summary>
        public static bool IsJsonObject(this string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return false;
            }

            try
            {
                return JToken.Parse(source) is JObject;
            }
            catch (JsonException)
            {
                return false;
            }
        }
    }
}
