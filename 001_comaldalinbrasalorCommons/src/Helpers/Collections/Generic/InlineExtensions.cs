using System.Collections.Generic;

namespace com.aldalin.brasalor.Commons.Helpers.Collections.Generic
{
    /// <summary>
    /// Writes a sequence on one line.
    /// </summary>
    public static class InlineExtensions
    {
        /// <summary>The items joined with a space; a null sequence gives an empty string.</summary>
        public static string Inline<T>(this IEnumerable<T> source)
        {
            return source == null ? "" : string.Join(" ", source);
        }
    }
}
