/*
 * Treats the provider as installed when the COM class with the given CLSID can be created and cast
 * to IolaCOM2; any exception during this yields false.
 */
using System;
using IolaCOM;

namespace com.aldalin.brasalor.CryptoCore.Principal.IolaCOM
{
    public class IolaCOMProviderInstallation : IProviderInstallation
    {
        public string ProviderName => "IolaCOM";


        public bool CheckInstallation(string minVersion)
        {
            try
            {
                IolaCOM2 iola = (IolaCOM2)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("71F25775-2E0C-4111-98DB-6E528BDE1F99")));
                return true;
            }catch(Exception)
            {
                return false;
            }
        }
    }
}
