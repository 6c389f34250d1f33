/*
 * Picks the chain validator for a certificate. GOST-signed certificates get a validator chosen by
 * the configured provider name, and every other certificate gets the RSA validator. The factory
 * keeps the parameters given at construction and reads only Provider from them.
 */
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.Checking.Validators;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using com.aldalin.brasalor.CryptoCore.Principal;

namespace com.aldalin.brasalor.CryptoCore.Checking {
	public class CertificateChainValidatorFactory {
		private CryptoParameters Parameters { get; set; }

		public CertificateChainValidatorFactory(CryptoParameters parameters) {
			Parameters = parameters;
		}

		public CertificateChainValidator GetValidatorFor(X509Certificate2 certificate) {
			if (certificate.IsGostSignatureAlgorithm()) {
				// The names are compared exactly and case-sensitively, and a null Provider matches
				// no case, so a GOST certificate with an unlisted provider falls through to the
				// RSA validator.
				switch (Parameters.Provider) {
					case "IolaCOM":
						return new IolaCOMCertificateChainValidator();
					case "IolaJCE":
					case "VipNetJCE":
					case "KalkanJCE":
						return new JceCertificateChainValidator();
					case "Kalkan":
						return new KalkanCertificateChainValidator();
				}
			}

			return new RsaCertificateChainValidator();
		}
	}
}
