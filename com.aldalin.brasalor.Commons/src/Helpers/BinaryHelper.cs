using System;
using System.Collections;

namespace com.aldalin.brasalor.Commons.Helpers
{
    /// <summary>
    /// Bytes as bit arrays and back. Index i of the array is bit i of the byte, bit 0 the least
    /// significant.
    /// </summary>
    public static class BinaryHelper
    {
        public static BitArray ToBitArray(byte value)
        {
            return new BitArray(new[] { value });
        }

        /// <summary>Packs the first eight bits (fewer when the array is shorter) into one byte.</summary>
        public static byte ToByte(this BitArray bits)
        {
            var result = 0;
            for (var i = 0; i < Math.Min(8, bits.Length); i++)
                if (bits[i]) result |= 1 << i;
            return (byte)result;
        }
    }
}
