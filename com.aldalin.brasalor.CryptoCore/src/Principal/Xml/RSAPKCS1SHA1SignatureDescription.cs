/*
 * Makes RSA PKCS#1 v1.5 with SHA-1 signatures usable by SignedXml. The constructor names the key,
 * digest, formatter and deformatter classes, and the Create methods build a SHA-1 digest and
 * PKCS#1 formatters bound to the given RSA key.
 */
using System.Security.Cryptography;

namespace com.aldalin.brasalor.CryptoCore.Principal.Xml
{
    /// <summary>
    /// RSA PKCS#1 v1.5 signature with SHA-1 for SignedXml ("xmldsig#rsa-sha1"); the framework's own
    /// description of it is internal.
    /// </summary>
    public class RSAPKCS1SHA1SignatureDescription : SignatureDescription
    {
        public RSAPKCS1SHA1SignatureDescription()
        {
            KeyAlgorithm = typeof(RSACryptoServiceProvider).FullName;
            DigestAlgorithm = typeof(SHA1CryptoServiceProvider).FullName;
            FormatterAlgorithm = typeof(RSAPKCS1SignatureFormatter).FullName;
            DeformatterAlgorithm = typeof(RSAPKCS1SignatureDeformatter).FullName;
        }

        public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key)
        {
            var deformatter = new RSAPKCS1SignatureDeformatter(key);
            // Sets the hash OID that PKCS#1 padding embeds; if it is never set, the deformatter
            // cannot verify and throws instead.
            deformatter.SetHashAlgorithm("SHA1");
            return deformatter;
        }

        public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key)
        {
            var formatter = new RSAPKCS1SignatureFormatter(key);
            formatter.SetHashAlgorithm("SHA1");
            return formatter;
        }

        public override HashAlgorithm CreateDigest()
        {
            // Must match the "SHA1" set on the formatter and deformatter.
            return new SHA1CryptoServiceProvider();
        }
    }
}
