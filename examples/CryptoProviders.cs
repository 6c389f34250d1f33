using System;
using System.IO;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters;
using com.aldalin.brasalor.CryptoCore.Principal.VipNet;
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

        /// <summary>
        /// dostek &lt;service url&gt; &lt;inn&gt; &lt;pin&gt; &lt;text&gt;: signs the text through the cloud signing service (Base64),
        /// then a small XML document, and prints whether its signature verifies.
        /// </summary>
        static void dostek(string[] args)
        {
            var settings = "Provider=DosTekCloud;CryptoServiceUrl=" + args[0] + ";DefaultINN=" + args[1] + ";DefaultPIN=" + args[2];
            var provider = new CryptoProvider().Init(new CryptoParametersBuilder()
                .UseDefaultValuesIfNecessary(new CryptoProviderParametersProvider().GetDefaultValues()).Build(settings));
            Console.WriteLine(provider.SignData(args[3]));
            Console.WriteLine("xml verified: " + provider.VerifyXml(provider.SignXml("<?xml version=\"1.0\"?><text>" + args[3] + "</text>")));
        }

        /// <summary>
        /// vipnet &lt;container folder&gt; &lt;container&gt; &lt;pin&gt; &lt;xml file&gt;: checks the CSP's installation, signs the document
        /// with the container's key through provider "VipNet" (file.signed.xml) and verifies it. The folder is the CSP
        /// stand-in's setting VIPNET_CSP_CONTAINERS.
        /// </summary>
        static void vipnet(string[] args)
        {
            Environment.SetEnvironmentVariable("VIPNET_CSP_CONTAINERS", Path.GetFullPath(args[0]));
            Console.WriteLine("installed (3.0 or later): " + new VipNetProviderInstallation().CheckInstallation("3.0"));
            var provider = new CryptoProvider().Init(new CryptoParametersBuilder()
                .UseDefaultValuesIfNecessary(new CryptoProviderParametersProvider().GetDefaultValues())
                .Build("Provider=VipNet;StoreLocation=CurrentUser;Container=" + args[1] + ";DefaultPIN=" + args[2]));
            var signed = provider.SignXml(File.ReadAllText(args[3]));
            File.WriteAllText(args[3] + ".signed.xml", signed);
            Console.WriteLine("signed: " + args[3] + ".signed.xml\r\nverified: " + provider.VerifyXml(signed));
        }
    }
}
