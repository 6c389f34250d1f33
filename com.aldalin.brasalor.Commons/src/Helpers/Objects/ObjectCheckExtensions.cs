using System;
using System.Collections;
using System.Linq;
using System.Xml;

namespace com.aldalin.brasalor.Commons.Helpers.Objects
{
    /// <summary>
    /// Null, emptiness and membership checks written as extension methods.
    /// </summary>
    public static class ObjectCheckExtensions
    {
        public static bool IsNull(this object source) { return source == null; }

        public static bool IsNotNull(this object source) { return source != null; }

        /// <summary>True when nothing was found: the value is null (a nullable without a value counts as null).</summary>
        public static bool NotFound(this object source) { return source == null; }

        /// <summary>True for a null or empty string.</summary>
        public static bool IsEmpty(this string source) { return string.IsNullOrEmpty(source); }

        public static bool IsNotEmpty(this string source) { return !source.IsEmpty(); }

        /// <summary>True for a null array or collection, or one without items.</summary>
        public static bool IsEmpty(this ICollection source) { return source == null || source.Count == 0; }

        public static bool IsNotEmpty(this ICollection source) { return !source.IsEmpty(); }

        public static bool IsEmpty(this XmlNodeList source) { return source == null || source.Count == 0; }

        public static bool IsNotEmpty(this XmlNodeList source) { return !source.IsEmpty(); }

        /// <summary>True for a null document or one without a root element.</summary>
        public static bool IsEmpty(this XmlDocument source) { return source == null || source.DocumentElement == null; }

        public static bool IsNotEmpty(this XmlDocument source) { return !source.IsEmpty(); }

        /// <summary>True when the value is one of the given values; a null list holds nothing.</summary>
        public static bool In<T>(this T source, params T[] values) { return values != null && values.Contains(source); }

        public static bool NotIn<T>(this T source, params T[] values) { return !source.In(values); }

        /// <summary>True when the time lies between the two bounds, both included.</summary>
        public static bool IsBetween(this DateTime source, DateTime from, DateTime to) { return source >= from && source <= to; }

        /// <summary>The count items of the array that start at index.</summary>
        public static T[] GetRange<T>(this T[] source, int index, int count)
        {
            var result = new T[count];
            Array.Copy(source, index, result, 0, count);
            return result;
        }
    }
}
