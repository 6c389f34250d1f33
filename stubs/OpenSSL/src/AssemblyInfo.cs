// Stand-in for the managed OpenSSL wrapper: 009's CMS_ContentInfo (assembly OpenSSL.X509) uses its internal Native calls.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("OpenSSL.X509")]
