using System;

namespace com.aldalin.brasalor.Commons.Helpers.Enums
{
    public static class EnumHelper
    {
        /// <summary>The member of T named by value (exact case); throws ArgumentException for an unknown name.</summary>
        public static T Parse<T>(string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
