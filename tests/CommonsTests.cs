/*
 * Exercises the shared helpers: attribute lookup on types and assemblies, XML parsing and
 * printing, culture-independent formatting and parsing of dates, offsets, time spans and numbers,
 * a UTC timestamp round trip, and JSON serialization. Each test stands alone; the culture test
 * changes the thread's culture and restores it in a finally block.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Reflections;
using com.aldalin.brasalor.Commons.Serialization.JSON;
using Xunit;

namespace Tests
{
    public class CommonsTests
    {
        /// <summary>
        /// Marked carries Serializable for the attribute lookup, and its two properties carry the
        /// values of the JSON round trip.
        /// </summary>
        [Serializable] private class Marked { public int Number { get; set; } public string Text { get; set; } }
        private class Derived : Marked { }

        [Fact]
        public void AttributeHelperReadsTypeAndAssemblyAttributes()
        {
            Assert.NotNull(typeof(Marked).GetAttribute<SerializableAttribute>());
            Assert.Null(typeof(CommonsTests).GetAttribute<SerializableAttribute>());
            // The Json.NET assembly has a title attribute and the test assembly is expected to
            // have none, so an absent attribute gives null rather than an exception.
            Assert.StartsWith("Json.NET", typeof(Newtonsoft.Json.JsonConvert).Assembly.GetAttribute<AssemblyTitleAttribute>().Title);
            Assert.Null(typeof(CommonsTests).Assembly.GetAttribute<AssemblyTitleAttribute>());
        }

        [Fact]
        public void XmlTextToDocumentAndBackAndMalformedGivesNull()
        {
            var doc = "<a x=\"1\"><b>text</b></a>".ToXmlDocument();
            Assert.Equal("text", doc.SelectSingleNode("/a/b").InnerText);
            Assert.Contains("<b>text</b>", doc.ConvertToString());
            // The b element is never closed, so the text is malformed and ToXmlDocument is
            // expected to return null instead of throwing.
            Assert.Null("<a><b></a>".ToXmlDocument());
        }

        [Fact]
        public void InvariantFormattingAndParsingIgnoresCurrentCulture()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            // In ru-RU the / of a date format becomes a dot and digit groups are split by a space,
            // so output equal to the invariant form shows the current culture was ignored.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                var date = new DateTime(2024, 3, 1, 14, 5, 6);
                Assert.Equal("03/01/2024 14:05", DateTimeHelper.ToStringInvariant(date, "MM/dd/yyyy HH:mm"));
                Assert.Equal(date, DateTimeHelper.ParseStringInvariant("2024-03-01 14:05:06", "yyyy-MM-dd HH:mm:ss"));
                var offset = new DateTimeOffset(date, TimeSpan.FromHours(6));
                Assert.Equal(offset, DateTimeOffsetHelper.ParseStringInvariant(offset.ToStringInvariant("o")));
                Assert.Equal(TimeSpan.FromMinutes(-90), TimeSpanHelper.ParseSignedShortTimeString(TimeSpanHelper.ToSignedShortTimeString(TimeSpan.FromMinutes(-90))));
                Assert.Equal("1234567", 1234567.ToStringInvariant());
                // Invariant N2 uses a comma between digit groups and a point before the two
                // decimals.
                Assert.Equal("1,234.00", ((int?)1234).ToStringInvariant("N2"));
                // Parsing is exact: text with dots does not fit the dashed format, so it throws.
                Assert.Throws<FormatException>(() => DateTimeHelper.ParseStringInvariant("01.03.2024", "yyyy-MM-dd"));
            }
            finally { Thread.CurrentThread.CurrentCulture = saved; }
        }

        [Fact]
        public void UtcTimestampRoundTripKeepsInstantAndOffset()
        {
            var source = new DateTimeOffset(2024, 3, 1, 12, 30, 15, TimeSpan.FromHours(5));
            var text = DateTimeOffsetHelper.ToUTCBasedTimestamp(source);
            var back = DateTimeOffsetHelper.ParseUTCBasedTimestamp(text);
            Assert.Equal(source, back);
            // DateTimeOffset equality compares only the instant, so the offset is checked on its
            // own.
            Assert.Equal(source.Offset, back.Offset);
            Assert.ThrowsAny<Exception>(() => DateTimeOffsetHelper.ParseUTCBasedTimestamp("no separator"));
        }

        [Fact]
        public void JsonSerialiseAndDeserialise()
        {
            var json = new Marked { Number = 7, Text = "семь" }.SerializeToJSON();
            var back = json.DeserializeFromJSON<Marked>();
            Assert.Equal(7, back.Number);
            Assert.Equal("семь", back.Text);
        }
    }
}
