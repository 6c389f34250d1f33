// Stand-in for the managed OpenSSL wrapper: a libcrypto STACK_OF(T) seen as a list of wrapped items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace OpenSSL.Core
{
    public class Stack<T> : Base, IEnumerable<T> where T : Base
    {
        public Stack(IntPtr ptr, bool takeOwnership) : base(ptr, takeOwnership)
        {
        }

        public int Count => this.ptr == IntPtr.Zero ? 0 : Native.OPENSSL_sk_num(this.ptr);

        /// <summary>The item at index; the stack keeps owning its pointer.</summary>
        public T this[int index]
        {
            get
            {
                var item = Native.OPENSSL_sk_value(this.ptr, index);
                return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { item, false }, null);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < this.Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        protected override void OnDispose()
        {
            // Items are freed by the type that wraps them (X509* for certificates).
            for (int i = 0; i < this.Count; i++)
            {
                using (var item = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { Native.OPENSSL_sk_value(this.ptr, i), true }, null))
                {
                }
            }
            Native.OPENSSL_sk_free(this.ptr);
        }
    }
}
