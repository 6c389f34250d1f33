using System;

namespace com.aldalin.brasalor.Commons.Helpers
{
    public static class ByteHelper
    {
        /// <summary>The byte with its bit order reversed: bit 0 becomes bit 7 and so on.</summary>
        public static byte Reverse(byte value)
        {
            var result = 0;
            for (var i = 0; i < 8; i++)
                if ((value & (1 << i)) != 0) result |= 0x80 >> i;
            return (byte)result;
        }

        /// <summary>
        /// The bytes read as one unsigned big-endian number, the first byte the most significant.
        /// At most eight bytes fit; an empty array is zero.
        /// </summary>
        public static ulong ToUInt64(this byte[] bytes)
        {
            if (bytes.Length > 8) throw new ArgumentException("Число не помещается в 8 байт.", nameof(bytes));
            ulong result = 0;
            foreach (var b in bytes) result = (result << 8) | b;
            return result;
        }
    }
}
