/*
 * Signs a file's bytes as attached CMS with the certificate and key of a PKCS#12 container and
 * writes the DER as file.p7s. It then reads that file back, checks the signature, extracts the
 * content and compares it with the original bytes.
 */
using System;
using System.IO;
using System.Linq;
using OpenSSL.Core;
using OpenSSL.X509;

namespace Examples
{
    public static partial class Program
    {
        /// <summary>cms &lt;p12&gt; &lt;pin&gt; &lt;file&gt;: signs the file as attached CMS (file.p7s, DER) and extracts it again.</summary>
        static void cms(string[] args)
        {
            // Kept so the extracted content can be compared with it at the end.
            var data = File.ReadAllBytes(args[2]);
            using (var p12 = BIO.File(args[0], "rb"))
            using (var cert = X509Certificate.FromPKCS12(p12, args[1]))
            using (var signed = CMS_ContentInfo.Sign(cert, new BIO(data), true))
            using (var der = signed.ToDER())
            {
                File.WriteAllBytes(args[2] + ".p7s", der.ReadBytes((int)der.NumberWritten).Array);
            }
            // Reopens the written file, so the checks run on what was saved rather than on the
            // object that signed it.
            using (var p7s = BIO.File(args[2] + ".p7s", "rb"))
            using (var cms = CMS_ContentInfo.FromDER(p7s))
            {
                var extracted = cms.ExtractData();
                Console.WriteLine("signed: " + args[2] + ".p7s, detached: " + cms.isDetached() + ", verified: " + cms.VerifySign(null)
                    + ", certificates: " + cms.getCertificates().Count + ", extracted " + extracted.Length + " bytes, same as the file: " + extracted.SequenceEqual(data));
            }
        }
    }
}
