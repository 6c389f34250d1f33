/*
 * Outcomes of checking a key: valid, wrong signature, or another certificate.
 */
namespace com.aldalin.brasalor.CryptoCore.Keys
{
    public enum KeyVerificationResult
    {
        OK,
        WrongSignature,
        DifferentCertificate
    }
}
