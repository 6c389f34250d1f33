using System.Security.Cryptography;

namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet.Xml
{
    /// <summary>
    /// How SignedXml uses the GOST R 34.10-2001 / 34.11 classes of the ViPNet provider.
    /// </summary>
    public class VipNetSignatureDescription : SignatureDescription
    {
        public VipNetSignatureDescription()
        {
            KeyAlgorithm = typeof(VipNetAsymmetricAlgorithmKey).AssemblyQualifiedName;
            DigestAlgorithm = typeof(VipNetHashAlgorithm).AssemblyQualifiedName;
            FormatterAlgorithm = typeof(VipNetSignatureFormatter).AssemblyQualifiedName;
            DeformatterAlgorithm = typeof(VipNetSignatureDeformatter).AssemblyQualifiedName;
        }

        public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key)
        {
            return new VipNetSignatureDeformatter(key);
        }

        public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key)
        {
            return new VipNetSignatureFormatter(key);
        }

        public override HashAlgorithm CreateDigest()
        {
            return new VipNetHashAlgorithm();
        }
    }

    /// <summary>
    /// The purpose of the certificates gathered from a KeyInfo (the framework's internal enum of the same name).
    /// </summary>
    public enum CertUsageType
    {
        Verification = 0,
        Decryption = 1
    }
}
