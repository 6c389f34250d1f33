using System;

namespace com.aldalin.brasalor.Commons.Helpers.Objects
{
    /// <summary>
    /// Helpers for any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>True when the object is of the type or one derived from it (or implements it); false for null.</summary>
        public static bool IsInstanceOf(this object source, Type type)
        {
            return source != null && type.IsInstanceOfType(source);
        }
    }
}
