/*
 * Acts as a single entry point over four helpers that the constructor builds once. All of the
 * helpers except the prototype factory share the crypto provider passed in. Each public method
 * hands its work to exactly one helper. The exception is VerifyXml, which calls the provider
 * directly and turns both a false answer and a thrown exception into a RequestResult.
 */
using System;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;
using com.aldalin.brasalor.CryptoCore.EDocument.Factories;
using com.aldalin.brasalor.CryptoCore.Keys;
using com.aldalin.brasalor.CryptoCore.Keys.HashProviders;
using com.aldalin.brasalor.CryptoCore.Providers;
using com.aldalin.brasalor.CryptoCore.XmlContainers;
using com.aldalin.brasalor.Domain;

namespace com.aldalin.brasalor.CryptoCore.Core
{
	public class CryptoCoreImplementation : ICryptoCore
	{
		public ICryptoProvider CryptoProvider { get; protected set; }
		protected EDocumentPrototypeFactory PrototypeFactory { get; set; }
		protected EDocumentFactory EDocumentFactory { get; set; }
		protected CryptoKeyManager CryptoKeyManager { get; set; }
		protected SignatureChecker SignatureChecker { get; set; }

		public CryptoCoreImplementation(ICryptoProvider cryptoProviderInstance)
		{
			CryptoProvider = cryptoProviderInstance;
			PrototypeFactory = new EDocumentPrototypeFactory();
			EDocumentFactory = new EDocumentFactory(CryptoProvider);
			// Keys are both created and verified through this one manager, so they always use the
			// same MD5HashProvider.
			CryptoKeyManager = new CryptoKeyManager(CryptoProvider, new MD5HashProvider());
			SignatureChecker = new SignatureChecker(CryptoProvider);
		}

		public string CreateEDocument(byte[] contentData, string fileName)
		{
			// The content and file name first become a prototype, and the document factory then
			// turns that prototype into the returned string.
			var prototype = PrototypeFactory.Create(contentData, fileName);
			return EDocumentFactory.Create(prototype);
		}

		public string CreateNewKey(string prekey)
		{
			return CryptoKeyManager.CreateNew(prekey);
		}

		public KeyVerificationResult VerifyKey(string key)
		{
			return CryptoKeyManager.Verify(key);
		}

		public SignatureCheckingResult CheckEDocument(string eDocumentXml, int[] acceptableCodes)
		{
			// Raw XML is wrapped as an EDocumentXmlDocument so that it reaches the same checker as
			// an already built container.
			return SignatureChecker.Check(new EDocumentXmlDocument(eDocumentXml), acceptableCodes);
		}

		public SignatureCheckingResult CheckSignedContainer(ISignedDocument container, int[] acceptableCodes)
		{
			return SignatureChecker.Check(container, acceptableCodes);
		}

		public RequestResult VerifyXml(string xml)
		{
			try
			{
				return CryptoProvider.VerifyXml(xml) ? RequestResult.RequestSuccess : RequestResult.RequestError;
			}
			catch (Exception ex)
			{
				// Any exception from the provider becomes code "900" with the exception message as
				// its result object, so callers never see the throw.
				return new RequestResult { Code = "900", ResultObject = ex.Message };
			}
		}
	}
}
