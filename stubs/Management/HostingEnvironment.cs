// Stand-in for ASP.NET's HostingEnvironment.Impersonate(): outside an ASP.NET host on Linux there is
// no Windows identity to take on, so the process's own user (who opens the serial ports) stays.
using System;

namespace System.Web.Hosting
{
    public static class HostingEnvironment
    {
        public static IDisposable Impersonate()
        {
            return new ProcessIdentity();
        }

        private sealed class ProcessIdentity : IDisposable
        {
            public void Dispose() { }
        }
    }
}
