using System.Collections.Generic;
using System.Text;

namespace com.aldalin.brasalordriver.ApplicationCommons.Helpers
{
    /// <summary>
    /// Building of byte commands for devices.
    /// </summary>
    public static class ByteArray
    {
        /// <summary>
        /// Collects bytes and text (in the encoding given) in the order written.
        /// </summary>
        public class ByteArrayWriter
        {
            private readonly List<byte> bytes = new List<byte>();
            private readonly Encoding encoding;

            public ByteArrayWriter(Encoding encoding)
            {
                this.encoding = encoding;
            }

            public ByteArrayWriter WriteByte(byte value)
            {
                bytes.Add(value);
                return this;
            }

            public ByteArrayWriter WriteText(string text)
            {
                bytes.AddRange(encoding.GetBytes(text));
                return this;
            }

            public byte[] ToArray()
            {
                return bytes.ToArray();
            }
        }
    }
}
