/*
 * Builds CryptoParameters with CryptoParametersBuilder from the string that
 * GetCrytoParametersString returns and the values that GetDefaultValues returns. It then passes
 * the keystore, jars classpath and CA store paths through ConvertBaseDirectory. The base hooks
 * return an empty string, null and the value unchanged. The sign and verify variants ignore their
 * type argument.
 */
using System.Collections.Generic;

namespace com.aldalin.brasalor.CryptoCore.Principal.Parameters {
	public class CryptoParametersProvider : ICryptoParametersProvider {
		public virtual string GetCrytoParametersString() {
			return "";
		}

		public virtual CryptoParameters GetCryptoParameters() {
			var parameters = new CryptoParametersBuilder()
				.UseDefaultValuesIfNecessary(GetDefaultValues())
				.Build(GetCrytoParametersString());

			parameters.KeystorePath = ConvertBaseDirectory(parameters.KeystorePath);
			parameters.JarsClassPath = ConvertBaseDirectory(parameters.JarsClassPath);
			parameters.CAStorePath = ConvertBaseDirectory(parameters.CAStorePath);

			return parameters;
		}

		public virtual CryptoParameters GetCryptoParametersSign<T>() {
			return GetCryptoParameters();
		}

		public virtual CryptoParameters GetCryptoParametersVerify<T>() {
			return GetCryptoParameters();
		}

		public virtual Dictionary<string, object> GetDefaultValues() {
			return null;
		}

		public virtual string ConvertBaseDirectory(string value) {
			return value;
		}
	}
}
