using System;
using System.Globalization;

namespace com.aldalin.brasalor.Commons.Helpers.CommonObjects
{
    /// <summary>
    /// <para>             Contains helpers for manipulating common objects('System, System.Collections, System.Globalization, System.Linq, etc.') <br /><br /></para>
    /// </summary>
    public static class DateTimeOffsetExtensions
    {
        #region Invariant-culture-based extension methods

        /// <summary>
        /// Converts the value of the current 'DateTimeOffset' object to its equivalent string representation using the specified format and
        /// the 'CultureInfo.InvariantCulture' format provider.<br /><br /></summary>
        /// <param name="source">The 'DateTimeOffset' to convert.</param>
        /// <param name="format">A 'DateTimeOffset' format string.</param>
        /// <returns>A string representation of value of the current 'DateTimeOffset' object as specified by 'format', see also 'DateTimeOffsetHelper.FormatsRegistry'.</returns>
        /// 
        /// <seealso cref="DateTimeOffsetHelper.ParseStringInvariant(String)"/><seealso cref="DateTimeOffsetHelper.ParseStringInvariant(String, String)"/>
        public static string ToStringInvariant(this DateTimeOffset source, string format) { return DateTimeOffsetHelper.ToStringInvariant(source, format); }

        /// <summary>
        /// Converts the value of the current 'Nullable{DateTimeOffset}' object to its equivalent string representation using the specified format and
        /// the 'CultureInfo.InvariantCulture' format provider.<br /><br /></summary>
        /// <param name="source">The 'Nullable{DateTimeOffset}' to convert.</param>
        /// <param name="format">A 'DateTimeOffset' format string.</param>
        /// <returns><c>NULL</c>(this 'DateTimeOffsetHelper.ToStringInvariant(DateTimeOffset, string)' method is not called in that case),
        /// or a string representation of value of the current 'DateTimeOffset' object as specified by 'format', see also 'DateTimeOffsetHelper.FormatsRegistry'.</returns>
        /// 
        /// <seealso cref="DateTimeOffsetHelper.ParseStringInvariant(String)"/><seealso cref="DateTimeOffsetHelper.ParseStringInvariant(String, String)"/>
        public static string ToStringInvariant(this Nullable<DateTimeOffset> source, string format) { return source.HasValue ? source.GetValueOrDefault().ToStringInvariant(format) : default(string); }

        #endregion

        #region Global-category-culture-based extension methods

        public static string ToString(this DateTimeOffset source, Func<DateTimeOffsetHelper.FormatsRegistry, string> formatProvider) { return DateTimeOffsetHelper.ToString(source, formatProvider); }

        /// <summary>
        /// A null value returns null without calling the provider.
        /// </summary>
        public static string ToString(this Nullable<DateTimeOffset> source, Func<DateTimeOffsetHelper.FormatsRegistry, string> formatProvider) { return source.HasValue ? source.GetValueOrDefault().ToString(formatProvider) : default(string); }

        #endregion
    }

    /// <summary>
    /// <para>             Contains helpers for manipulating common objects('System, System.Collections, System.Globalization, System.Linq, etc.') <br /><br /></para>
    /// </summary>
    public static class DateTimeOffsetHelper
    {
        /// <summary>
        /// These day-first formats are for display. Their text does not sort in time order.
        /// </summary>
        public const string SHORT_DATE_TIME_FORMAT = "dd.MM.yyyy HH:mm";
        /// <summary>
        /// zzz writes the offset as signed hours and minutes, such as +02:00.
        /// </summary>
        public const string SHORT_DATE_TIME_OFFSET_FORMAT = "dd.MM.yyyy HH:mmzzz";
        public const string FULL_DATE_TIME_FORMAT = "dd.MM.yyyy HH:mm:ss.fff";
        public const string FULL_DATE_TIME_OFFSET_FORMAT = "dd.MM.yyyy HH:mm:ss.fffzzz";

        /// <summary>
        /// This format has no offset. DateTimeOffset.ParseExact with it takes the local machine
        /// offset.
        /// </summary>
        public const string ISO8601_BASIC_DATE_TIME_FORMAT = "yyyyMMddTHHmmss";

        /// <summary>
        /// Timestamps already written in this layout can only be read back if it stays unchanged.
        /// </summary>
        private const string INTERNAL_ORDERED_TIMESTAMP_FORMAT = "yyyy-MM-dd HH:mm:ss.fffffff";

        #region Invariant-culture-based extension methods

        /// <summary>
        /// Converts the value of the current 'DateTimeOffset' object to its equivalent string representation using the specified format and
        /// the 'CultureInfo.InvariantCulture' format provider.<br /><br /></summary>
        /// <param name="source">The 'DateTimeOffset' to convert.</param>
        /// <param name="format">A 'DateTimeOffset' format string.</param>
        /// <returns>A string representation of value of the current 'DateTimeOffset' object as specified by 'format'.</returns>
        /// 
        /// <seealso cref="ParseStringInvariant(string)"/><seealso cref="ParseStringInvariant(string,string)"/>
        public static string ToStringInvariant(DateTimeOffset source, string format) { return source.ToString(format, CultureInfo.InvariantCulture); }

        #endregion

        #region Invariant-culture-based extension methods

        /// <summary>
        /// Converts the specified string representation of a date and time to its 'DateTimeOffset' equivalent using the
        /// 'CultureInfo.InvariantCulture' format provider.<br /><br /></summary>
        /// <param name="source">A string containing a date and time to convert.</param>
        /// <returns>An object that is equivalent to the date and time contained in 's'.</returns>
        /// 
        /// <seealso cref="ParseStringInvariant(string,string)" />
        public static DateTimeOffset ParseStringInvariant(string source) { return DateTimeOffset.Parse(source, CultureInfo.InvariantCulture); }

        /// <summary>
        /// Converts the specified string representation of a date and time to its 'DateTimeOffset' equivalent using the specified
        /// format ('format') and 'CultureInfo.InvariantCulture' format provider.
        /// <br /><br />
        /// See also <see cref="ISO8601_BASIC_DATE_TIME_FORMAT"/> property.<br /><br /></summary>
        /// <param name="source">A string containing a date and time to convert.</param>
        /// <param name="format">A specifier that defines the required format of 'source'.</param>
        /// <returns>An object that is equivalent to the date and time contained in 's', as
        /// specified by 'format'.</returns>  
        public static DateTimeOffset ParseStringInvariant(string source, string format) { return DateTimeOffset.ParseExact(source, format, CultureInfo.InvariantCulture); }

        #endregion

        #region Global-category-culture-based extension methods

        /// <summary>
        /// The provider picks one string from the single registry, for example r =&gt; r.FULL.
        /// Output always uses the invariant culture.
        /// </summary>
        public static string ToString(DateTimeOffset source, Func<FormatsRegistry, string> formatProvider) { return ToStringInvariant(source, formatProvider(FormatsRegistry.Instance)); }

        #endregion

        #region Internal-order-category-culture-based extension methods

        /// <summary>
        /// Converts the value of the current 'DateTimeOffset' object to its equivalent internally ordered string representation,
        /// using the specific format under the 'CultureInfo.InvariantCulture' format provider.
        /// <para><br />See also <see cref="ToStringInvariant(DateTimeOffset, string)"/> and <see cref="ToString(DateTimeOffset, Func{FormatsRegistry, string})"/> for detail.</para><br /><br /></summary>
        /// <param name="source"></param>
        /// <returns>A string representation of value of the current 'DateTimeOffset' object as internal order sensitive format.</returns>
        public static string ToUTCBasedTimestamp(DateTimeOffset source)
        {
            // The UTC part is fixed-width and runs from year down to ticks, so ordinal text order
            // follows the instant whatever the offset was. Seven fraction digits keep every
            // 100-nanosecond tick, so reading it back loses nothing. The offset after '@' is kept
            // only to restore the local view. For example, offset -05:30 becomes "-05:30".
            // '@' appears in neither the timestamp format nor the offset text, so the parser can
            // split on it.
            return DateTimeHelper.ToStringInvariant(source.UtcDateTime, INTERNAL_ORDERED_TIMESTAMP_FORMAT) + "@" + TimeSpanHelper.ToSignedShortTimeString(source.Offset);
        }

        /// <summary>
        /// Converts the specified string representation of a date and time to its 'DateTimeOffset' equivalent using the specified internally ordered format
        /// and 'CultureInfo.InvariantCulture' format provider.<br /><br /></summary>
        /// <param name="source">A string containing a internally ordered date and time to convert.</param>
        /// <returns>An object that is equivalent to the date and time contained in 's', as specified by 'format'.</returns>
        public static DateTimeOffset ParseUTCBasedTimestamp(string source)
        {
            string[] split = StringSplitExtensions.Split(source, '@', StringSplitOptions.RemoveEmptyEntries);
            switch (split.Length)
            {
                case 2:
                    {
                        // The text is read as UTC, with offset zero, and then moved to the stored
                        // offset. ToOffset keeps the instant and changes only how it is shown:
                        // "10:00:00.0000000@+02:00" comes back as 12:00 at +02:00. An offset
                        // beyond ±14 hours makes ToOffset throw instead of raising
                        // FormatException.
                        return new DateTimeOffset(DateTimeHelper.ParseStringInvariant(split[0], INTERNAL_ORDERED_TIMESTAMP_FORMAT), TimeSpan.Zero).ToOffset(TimeSpanHelper.ParseSignedShortTimeString(split[1]));
                    }
                default:
                    {
                        // Any part count other than two ends here, including text with a second
                        // '@'.
                        throw new FormatException(string.Format("Input string '{0}' was not in the correct format.", source));
                    }
            }
        }

        #endregion

        /// <summary>
        /// Lets callers pick a format with a lambda instead of a constant. Its values are set once
        /// in the static constructor and cannot be changed from outside.
        /// </summary>
        public sealed class FormatsRegistry
        {
            public static FormatsRegistry Instance { get; private set; }

            public String SHORT { get; private set; }
            public String SHORT_WITH_OFFSET { get; private set; }
            public String FULL { get; private set; }
            public String FULL_WITH_OFFSET { get; private set; }
            public String ISO_8601_BASIC_DATE_TIME { get; private set; }

            static FormatsRegistry() { Instance = new FormatsRegistry() { SHORT = DateTimeOffsetHelper.SHORT_DATE_TIME_FORMAT, SHORT_WITH_OFFSET = SHORT_DATE_TIME_OFFSET_FORMAT, FULL = FULL_DATE_TIME_FORMAT, FULL_WITH_OFFSET = FULL_DATE_TIME_OFFSET_FORMAT, ISO_8601_BASIC_DATE_TIME = ISO8601_BASIC_DATE_TIME_FORMAT }; }
        }
    }

    /// <summary>
    /// <para>             Contains helpers for manipulating common objects('System, System.Collections, System.Globalization, System.Linq, etc.') <br /><br /></para>
    /// </summary>
    public static class TimeSpanHelper
    {
        /// <summary>
        /// The colon has to be escaped in TimeSpan custom formats. hh writes only the hours
        /// component (0–23), so any days are dropped, and no sign is written.
        /// </summary>
        public const string SHORT_TIME_FORMAT = @"hh\:mm";

        /// <summary>
        /// Positive is 0, so a default TimeSpanSign is Positive.
        /// </summary>
        private enum TimeSpanSign
        {
            Positive = 0,
            Negative,
        }

        #region Invariant-culture-based extension methods

        public static string ToStringInvariant(TimeSpan source, string format) { return source.ToString(format, CultureInfo.InvariantCulture); }

        #endregion

        #region Invariant-culture-based extension methods

        public static TimeSpan ParseStringInvariant(string source) { return TimeSpan.Parse(source, CultureInfo.InvariantCulture); }

        /// <summary>
        /// The text must match the format exactly, or the call throws FormatException.
        /// </summary>
        public static TimeSpan ParseStringInvariant(string source, string format) { return TimeSpan.ParseExact(source, format, CultureInfo.InvariantCulture); }

        #endregion

        public static String ToShortTimeString(TimeSpan source) { return ToStringInvariant(source, SHORT_TIME_FORMAT); }
        public static TimeSpan ParseShortTimeString(string source) { return ParseStringInvariant(source, SHORT_TIME_FORMAT); }

        /// <summary>
        /// Zero counts as positive, so TimeSpan.Zero gives "+00:00".
        /// </summary>
        private static TimeSpanSign DetermineTimeSpanSign(TimeSpan source) { return source < TimeSpan.Zero ? TimeSpanSign.Negative : TimeSpanSign.Positive; }
        private static char ProvideSignCharacter(TimeSpan source) { return ProvideSignCharacter(DetermineTimeSpanSign(source)); }
        private static char ProvideSignCharacter(TimeSpanSign source)
        {
            switch (source)
            {
                case TimeSpanSign.Positive:
                    {
                        return '+';
                    }
                case TimeSpanSign.Negative:
                    {
                        return '-';
                    }
                default:
                    {
                        // Reached only for a TimeSpanSign value cast from an int other than 0 or
                        // 1.
                        throw new NotSupportedException();
                    }
            }
        }
        private static TimeSpanSign ParseSignCharacter(char source)
        {
            switch (source)
            {
                case '+':
                    {
                        return TimeSpanSign.Positive;
                    }
                case '-':
                    {
                        return TimeSpanSign.Negative;
                    }
                default:
                    {
                        // Any first character other than '+' or '-' is rejected here.
                        throw new FormatException(string.Format(@"Input character '{0}' was not in the correct format.", source));
                    }
            }
        }

        public static string ToSignedShortTimeString(TimeSpan source)
        {
            // The sign is written separately because the hh\:mm pattern never writes one. For
            // example, -3:15 gives "-03:15".
            return ProvideSignCharacter(source) + ToShortTimeString(source);
        }

        public static TimeSpan ParseSignedShortTimeString(string source)
        {
            // After trimming, the first character must be '+' or '-'. Text that is empty after
            // trimming fails at the index before any FormatException can be raised.
            string trimmedSource = source.Trim();
            TimeSpanSign sign = ParseSignCharacter(trimmedSource[0]);
            TimeSpan magnitude = ParseShortTimeString(trimmedSource.Substring(1));
            switch (sign)
            {
                case TimeSpanSign.Negative:
                    {
                        // The text after the sign is parsed as a magnitude, so a negative value is
                        // made by negating it.
                        return -magnitude;
                    }
                case TimeSpanSign.Positive:
                    {
                        return magnitude;
                    }
                default:
                    {
                        // Reached only if the sign is neither of the two enum members.
                        throw new NotSupportedException();
                    }
            }
        }
    }
}
