using System.Text;

namespace com.aldalin.brasalor.Commons.Serialization.Base64
{
    /// <summary>
    /// Helpers for data carried as Base64.
    /// </summary>
    public static class Base64Extensions
    {
        /// <summary>The decoded Base64 bytes read as text in the given encoding.</summary>
        public static string Decode(this Encoding encoding, byte[] data)
        {
            return encoding.GetString(data);
        }
    }
}
