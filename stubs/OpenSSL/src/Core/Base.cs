// Stand-in for the managed OpenSSL wrapper: base of every object that holds a libcrypto pointer.
using System;

namespace OpenSSL.Core
{
    /// <summary>
    /// Holds a libcrypto pointer; frees it through OnDispose when this object owns it.
    /// </summary>
    public abstract class Base : IDisposable
    {
        protected IntPtr ptr;
        protected bool owner;

        protected Base(IntPtr ptr, bool takeOwnership)
        {
            this.ptr = ptr;
            this.owner = takeOwnership;
        }

        public IntPtr Handle => this.ptr;

        protected abstract void OnDispose();

        public void Dispose()
        {
            if (this.owner && this.ptr != IntPtr.Zero)
            {
                this.OnDispose();
            }
            this.ptr = IntPtr.Zero;
        }
    }
}
