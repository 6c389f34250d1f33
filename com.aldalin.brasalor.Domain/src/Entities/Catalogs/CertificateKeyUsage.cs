/*
 * Names the nine key-usage kinds a certificate can carry, numbered from zero in the order listed.
 */
namespace com.aldalin.brasalor.Domain.Entities.Catalogs
{
	public enum CertificateKeyUsage
	{
		DIGITAL_SIGNATURE,
		NON_REPUDIATION,
		KEY_ENCIPHERMENT,
		DATA_ENCIPHERMENT,
		KEY_AGREEMENT,
		KEY_CERT_SIGN,
		CRL_SIGN,
		ENCIPHER_ONLY,
		DECIPHER_ONLY
	}
}
