// Stand-in for the managed OpenSSL wrapper: OpenSSL.X509's CMS_ContentInfo (assembly OpenSSL.X509) uses its internal Native calls.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("OpenSSL.X509")]
