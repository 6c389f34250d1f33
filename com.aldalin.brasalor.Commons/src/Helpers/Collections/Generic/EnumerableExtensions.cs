using System;
using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalor.Commons.Helpers.Collections.Generic
{
    /// <summary>
    /// Helpers for generic sequences.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>The items, each through the selector, joined with ", ".</summary>
        public static string ToString<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector)
        {
            return string.Join(", ", source.Select(selector));
        }

        /// <summary>The items joined with a space; a null sequence gives an empty string.</summary>
        public static string Inline<T>(this IEnumerable<T> source)
        {
            return source == null ? "" : string.Join(" ", source);
        }
    }
}
