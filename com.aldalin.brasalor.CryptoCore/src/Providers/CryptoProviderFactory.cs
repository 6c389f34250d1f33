/*
 * Picks and builds a crypto service provider implementation from the configured provider value.
 * CreateInstance tests that value against each provider kind in a fixed order and returns a new
 * instance of the first match, or null when nothing matches. Each builder method only calls a
 * parameterless constructor, so no other parameter reaches the provider here.
 */
using com.aldalin.brasalor.CryptoCore.Principal;
using com.aldalin.brasalor.CryptoCore.Principal.DosTekCloud;

namespace com.aldalin.brasalor.CryptoCore.Providers
{
    class CryptoProviderFactory {
        /// <summary>
        /// Only its Provider value is read in this class.
        /// </summary>
        CryptoParameters CryptoParameters { get; set; }

        public CryptoProviderFactory(CryptoParameters parameters) {
            CryptoParameters = parameters;
        }

        /// <summary>
        /// The tests run in the order JCE, IolaCOM, OpenSSL, VipNet, DosTekCloud, Kalkan, and if
        /// two tests accept the same value the earlier one wins. Each call builds a fresh instance,
        /// and callers must handle null for an unknown provider.
        /// </summary>
        public ICryptoServiceProvider CreateInstance() {
            if(CryptoProviderType.IsCryptoProviderJCE(CryptoParameters.Provider)) {
                return CreateJCE();
            }

            if (CryptoProviderType.IsCryptoProviderIolaCOM(CryptoParameters.Provider)) {
                return CreateIolaCOM();
            }

            if (CryptoProviderType.IsCryptoProviderOpenSSL(CryptoParameters.Provider)) {
                return CreateOpenSSL();
            }

            if (CryptoProviderType.IsCryptoProviderVipNet(CryptoParameters.Provider)) {
                return CreateVipNet();
            }

            if (CryptoProviderType.IsCryptoProviderDosTekCloud(CryptoParameters.Provider)) {
                return CreateDosTekCloud();
            }

            if (CryptoProviderType.IsCryptoProviderKalkan(CryptoParameters.Provider)) {
                return CreateKalkan();
            }

            return null;
        }

        private ICryptoServiceProvider CreateDosTekCloud() {
            return new DosTekCloudCryptoServiceProvider();
        }

        private ICryptoServiceProvider CreateIolaCOM() {
            return new Principal.IolaCOM.IolaCOMCryptoServiceProvider();
        }

        private ICryptoServiceProvider CreateJCE() {
            return new Principal.JCE.JceCryptoServiceProvider();
        }

        private ICryptoServiceProvider CreateOpenSSL() {
            return new Principal.OpenSSL.OpenSslCryptoServiceProvider();
        }

        private ICryptoServiceProvider CreateVipNet() {
            return new Principal.VipNet.VipNetCryptoServiceProvider();
        }

        private ICryptoServiceProvider CreateKalkan() {
            return new Principal.Kalkan.KalkanCryptoServiceProvider();
        }
    }
}
