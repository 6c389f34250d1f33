// Stand-in for the managed OpenSSL wrapper: a failed libcrypto call, with libcrypto's error queue as its message.
using System;
using System.Collections.Generic;
using System.Text;

namespace OpenSSL.Core
{
    public class OpenSslException : Exception
    {
        public OpenSslException() : base(ReadErrors())
        {
        }

        private static string ReadErrors()
        {
            var errors = new List<string>();
            ulong code;
            while ((code = Native.ERR_get_error()) != 0)
            {
                var text = new StringBuilder(256);
                Native.ERR_error_string_n(code, text, (UIntPtr)text.Capacity);
                errors.Add(text.ToString());
            }
            return errors.Count == 0 ? "libcrypto call failed" : string.Join("; ", errors);
        }
    }
}
