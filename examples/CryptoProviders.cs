using System;
using System.IO;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters;
using com.aldalin.brasalor.CryptoCore.Providers;

namespace Examples
{
    public static partial class Program
    {
        /// <summary>
        /// jce &lt;settings&gt; &lt;xml file&gt;: signs the document through the JCE provider the settings name (file.signed.xml)
        /// and verifies it.
        /// </summary>
        static void jce(string[] args)
        {
            var provider = new CryptoProvider().Init(new CryptoParametersBuilder()
                .UseDefaultValuesIfNecessary(new CryptoProviderParametersProvider().GetDefaultValues()).Build(args[0]));
            var signed = provider.SignXml(File.ReadAllText(args[1]));
            File.WriteAllText(args[1] + ".signed.xml", signed);
            Console.WriteLine("signed: " + args[1] + ".signed.xml\r\nverified: " + provider.VerifyXml(signed));
        }

        /// <summary>dostek &lt;service url&gt; &lt;inn&gt; &lt;pin&gt; &lt;text&gt;: signs the text through the cloud signing service (Base64).</summary>
        static void dostek(string[] args)
        {
            var settings = "Provider=DosTekCloud;CryptoServiceUrl=" + args[0] + ";DefaultINN=" + args[1] + ";DefaultPIN=" + args[2];
            var provider = new CryptoProvider().Init(new CryptoParametersBuilder()
                .UseDefaultValuesIfNecessary(new CryptoProviderParametersProvider().GetDefaultValues()).Build(settings));
            Console.WriteLine(provider.SignData(args[3]));
        }
    }
}
