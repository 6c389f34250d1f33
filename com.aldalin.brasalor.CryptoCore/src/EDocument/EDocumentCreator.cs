/*
 * Builds one crypto core at construction, from provider parameters read at that time. Each
 * CreateEDocument call is passed straight to that core, and its string result is returned
 * unchanged.
 */
using com.aldalin.brasalor.CryptoCore.Providers;
using com.aldalin.brasalor.CryptoCore.Core;

namespace com.aldalin.brasalor.CryptoCore.EDocument
{
	public class EDocumentCreator
	{
		private readonly ICryptoCore cryptoCore;

		public EDocumentCreator()
		{
			ICryptoProvider cryptoProvider = new CryptoProvider().Init(new CryptoProviderParametersProvider().GetCryptoParameters());
			cryptoCore = new CryptoCoreImplementation(cryptoProvider);
		}

		public string CreateEDocument(byte[] documentData, string documentName)
		{
			return cryptoCore.CreateEDocument(documentData, documentName);
		}
	}
}
