using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.aldalin.brasalor.Commons.Helpers.CommonObjects
{
    /// <summary>
    /// Conversions between text, bytes and JSON.
    /// </summary>
    public static class TextConversionExtensions
    {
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
