/*
 * Caches one initialized JCE provider for each distinct combination of keystore path, key UID, PIN
 * and container, so repeated requests with the same settings reuse the object already initialized.
 * GetInstance builds the key and then, under a lock, either returns the cached provider or
 * creates, initializes and stores a new one.
 */
using System.Collections.Generic;
using com.aldalin.brasalor.Commons.Logging;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters.Extensions;
using kz.aldalin.jce.provider;

namespace com.aldalin.brasalor.CryptoCore.Principal.JCE
{
    public static class BridgeObjectManager
    {
        /// <summary>
        /// Guarded by the lock in GetInstance; entries are only added, never removed.
        /// </summary>
        private static readonly IDictionary<string, JceCryptoProvider> ObjectsRepository = new Dictionary<string, JceCryptoProvider>();

        public static JceCryptoProvider GetInstance(CryptoParameters parameters)
        {
            string objectKey = GenerateObjectKey(parameters);

            // Lookup and insertion happen inside one lock, so two threads asking for the same key
            // cannot both create a provider.
            lock (typeof(BridgeObjectManager))
            {
                if (!ObjectsRepository.ContainsKey(objectKey))
                {
                    JceCryptoProvider newObject = CreateNewObject(parameters);
                    ObjectsRepository.Add(objectKey, newObject);

                    return newObject;
                }

                return ObjectsRepository[objectKey];
            }
        }

        private static string GenerateObjectKey(CryptoParameters parameters)
        {
            // The key is the four values joined with no separator.
            return string.Format(
                "{0}{1}{2}{3}", 
                parameters.KeystorePath, 
                parameters.DefaultKeyUID, 
                parameters.DefaultPIN, 
                parameters.Container);
        }

        private static JceCryptoProvider CreateNewObject(CryptoParameters parameters)
        {
            var jceCryptoProvider = new JceCryptoProvider();
            // init runs before the object is stored, so if it throws nothing is cached and the
            // next call tries again.
            jceCryptoProvider.init(parameters.ConvertToJceParameters());
            Log.Info("Версия 'FSCJceCryptoProvider': " + (string) jceCryptoProvider.getVersion());
            Log.Info("Версия криптопровайдера: " + (string) jceCryptoProvider.getProviderVersion());

            return jceCryptoProvider;
        }
    }
}
