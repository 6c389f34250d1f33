// Stand-in for the managed OpenSSL wrapper: a libcrypto BIO (memory buffer or file).
using System;

namespace OpenSSL.Core
{
    public class BIO : Base
    {
        internal BIO(IntPtr ptr, bool takeOwnership) : base(ptr, takeOwnership)
        {
        }

        /// <summary>A memory BIO holding a copy of the bytes.</summary>
        public BIO(byte[] data) : this(Native.ExpectNonNull(Native.BIO_new(Native.BIO_s_mem())), true)
        {
            if (data.Length > 0 && Native.BIO_write(this.ptr, data, data.Length) != data.Length)
            {
                throw new OpenSslException();
            }
        }

        public static BIO MemoryBuffer() => new BIO(Native.ExpectNonNull(Native.BIO_new(Native.BIO_s_mem())), true);

        public static BIO File(string filename, string mode) => new BIO(Native.ExpectNonNull(Native.BIO_new_file(filename, mode)), true);

        /// <summary>Bytes written into this BIO so far.</summary>
        public ulong NumberWritten => Native.BIO_number_written(this.ptr);

        /// <summary>Reads up to count bytes; the segment's array holds exactly the bytes read.</summary>
        public ArraySegment<byte> ReadBytes(int count)
        {
            var buffer = new byte[count];
            int read = count == 0 ? 0 : Native.BIO_read(this.ptr, buffer, count);
            if (read < 0)
            {
                read = 0;
            }
            if (read < count)
            {
                Array.Resize(ref buffer, read);
            }
            return new ArraySegment<byte>(buffer, 0, read);
        }

        protected override void OnDispose()
        {
            Native.BIO_free(this.ptr);
        }
    }
}
