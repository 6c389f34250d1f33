using System;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Serialization.JSON;

namespace Examples
{
    static partial class Program
    {
        /// <summary>commons &lt;date-time with offset&gt;: the invariant timestamp of the value, read back, and as JSON.</summary>
        static void commons(string[] args)
        {
            var value = DateTimeOffsetHelper.ParseStringInvariant(args[0]);
            var timestamp = DateTimeOffsetHelper.ToUTCBasedTimestamp(value);
            Console.WriteLine("timestamp: " + timestamp);
            Console.WriteLine("read back: " + DateTimeOffsetHelper.ParseUTCBasedTimestamp(timestamp).ToStringInvariant("o"));
            Console.WriteLine("json:      " + value.SerializeToJSON());
        }
    }
}
