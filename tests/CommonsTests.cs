using System;
using System.Reflection;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Reflections;
using com.aldalin.brasalor.Commons.Serialization.JSON;
using Xunit;

namespace Tests
{
    public class CommonsTests
    {
        [Fact]
        public void UtcTimestampRoundTripKeepsInstantAndOffset()
        {
            var source = new DateTimeOffset(2024, 3, 1, 12, 30, 15, TimeSpan.FromHours(5));
            var text = DateTimeOffsetHelper.ToUTCBasedTimestamp(source);
            var back = DateTimeOffsetHelper.ParseUTCBasedTimestamp(text);
            Assert.Equal(source, back);
            Assert.Equal(source.Offset, back.Offset);
        }
    }
}
