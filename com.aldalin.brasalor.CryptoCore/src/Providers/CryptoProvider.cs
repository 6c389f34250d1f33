/*
 * Front for the configured crypto service provider: each operation chooses the real provider or a
 * stub by the UseCSPToSignData or UseCSPToVerifyData flag in Parameters. Signing and password
 * checks follow the signing flag. Verification, the installation check, certificate export and
 * certificate checks follow the verification flag. The real provider is built once by
 * CryptoProviderFactory and kept for later calls, so Init must set Parameters first.
 */
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using com.aldalin.brasalor.CryptoCore.Principal;

namespace com.aldalin.brasalor.CryptoCore.Providers
{
    public class CryptoProvider : ICryptoProvider
    {
        /// <summary>
        /// Null until the real provider is first needed, then reused by every later call that asks
        /// for it.
        /// </summary>
        private ICryptoServiceProvider providerInstance;

        public CryptoParameters Parameters
        {
            get;
            set;
        }

        public ICryptoServiceProvider ProviderInstance
        {
            get { return providerInstance; }
        }

        public ICryptoProvider Init(CryptoParameters parameters)
        {
            Parameters = parameters;
            // Only the provider chosen here receives Init; when it is the real one, it is the same
            // cached object that later calls use.
            CreateInstance(Parameters.IsNeedUseRealInstance()).Init(parameters);
            return this;
        }

        public string SignXml(string sourceXml)
        {
            return CreateInstance(Parameters.UseCSPToSignData).SignXml(sourceXml);
        }

        public string SignData(string sourceData)
        {
            return CreateInstance(Parameters.UseCSPToSignData).SignData(sourceData);
        }

        public bool VerifyXml(string signedXml)
        {
            return CreateInstance(Parameters.UseCSPToVerifyData).VerifyXml(signedXml);
        }

        public bool VerifyData(string signature, string sourceData, X509Certificate2 certificate)
        {
            return CreateInstance(Parameters.UseCSPToVerifyData).VerifyData(signature, sourceData, certificate);
        }

        public bool IsInstalled()
        {
            return CreateInstance(Parameters.UseCSPToVerifyData).IsInstalled();
        }

        public bool IsVerifyDataModeOn()
        {
            return Parameters.UseCSPToVerifyData;
        }

        public X509Certificate2 ExportDefaultCertificate()
        {
            return CreateInstance(Parameters.UseCSPToVerifyData).ExportDefaultCertificate();
        }

        public CertificateValidationResult VerifyCertificate(X509Certificate2 certificate, System.DateTime dateTimeContext)
        {
            return CreateInstance(Parameters.UseCSPToVerifyData).VerifyCertificate(certificate, dateTimeContext);
        }

        public bool CheckPassword(string password)
        {
            return CreateInstance(Parameters.UseCSPToSignData).CheckPassword(password);
        }

        private ICryptoServiceProvider CreateInstance(bool createProviderInstance)
        {
            if (createProviderInstance)
            {
                // Built from the Parameters current at first use; setting Parameters afterwards
                // does not replace an existing instance.
                return providerInstance ?? (providerInstance = new CryptoProviderFactory(Parameters).CreateInstance());
            }

            // A new stub is created on each call and is not cached.
            return new StubCryptoServiceProvider();
        }
    }
}
