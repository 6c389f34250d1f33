using System;
using System.IO;
using com.aldalin.brasalor.CryptoCore.Principal;
using com.aldalin.brasalor.CryptoCore.Providers;

namespace Examples
{
    public static partial class Program
    {
        /// <summary>
        /// kalkan &lt;p12&gt; &lt;pin&gt; &lt;ca folder&gt; &lt;xml file&gt;: signs the XML through provider "Kalkan" (file.signed.xml)
        /// and verifies it against the root certificates (*.cer) of the CA folder.
        /// </summary>
        static void kalkan(string[] args)
        {
            var key = Path.GetFullPath(args[0]);
            var provider = new CryptoProvider().Init(new CryptoParameters
            {
                Provider = "Kalkan", KeystorePath = Path.GetDirectoryName(key), DefaultKeyUID = Path.GetFileName(key), DefaultPIN = args[1],
                CAStorePath = Path.GetFullPath(args[2]), UseCSPToSignData = true, UseCSPToVerifyData = true
            });
            var signed = provider.SignXml(File.ReadAllText(args[3]));
            File.WriteAllText(args[3] + ".signed.xml", signed);
            Console.WriteLine("signed: " + args[3] + ".signed.xml, signer: " + provider.ExportDefaultCertificate().Subject + ", verified: " + provider.VerifyXml(signed));
        }
    }
}
