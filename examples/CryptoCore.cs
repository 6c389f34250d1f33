using System;
using System.IO;
using com.aldalin.brasalor.CryptoCore.Core;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters;
using com.aldalin.brasalor.CryptoCore.Providers;

namespace Examples
{
    public static partial class Program
    {
        /// <summary>
        /// crypto &lt;file&gt; &lt;key.p12&gt; &lt;pin&gt;: creates the signed e-document of the file (file.edoc.xml) with the
        /// key through provider "OpenSSL", checks it and prints the check.
        /// </summary>
        static void crypto(string[] args)
        {
            var key = Path.GetFullPath(args[1]);
            var settings = "Provider=OpenSSL;KeystorePath=" + Path.GetDirectoryName(key) + ";DefaultKeyUID=" + Path.GetFileName(key) + ";DefaultPIN=" + args[2];
            var core = new CryptoCoreImplementation(new CryptoProvider().Init(new CryptoParametersBuilder()
                .UseDefaultValuesIfNecessary(new CryptoProviderParametersProvider().GetDefaultValues()).Build(settings)));
            var eDocument = core.CreateEDocument(File.ReadAllBytes(args[0]), Path.GetFileName(args[0]));
            File.WriteAllText(args[0] + ".edoc.xml", eDocument);
            var check = core.CheckEDocument(eDocument, new int[0]);
            Console.WriteLine("e-document: " + args[0] + ".edoc.xml\r\nstatus: " + check.Status + "\r\n" + check);
        }
    }
}
