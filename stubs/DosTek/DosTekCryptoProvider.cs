// Stand-in for the DosTek cloud signing client (DosTekCryptoServiceClient): the members that
// DosTekCloudCryptoServiceProvider calls. Signing through the service is not done yet: SignData and
// SignHash refuse with NotSupportedException.
using System;
using System.Security.Cryptography.X509Certificates;

namespace DosTekCryptoServiceClient
{
    /// <summary>Where the signing service is and whose key it uses.</summary>
    public class DosTekCredentials
    {
        public string CryptoServiceUrl { get; set; }

        public string Inn { get; set; }

        public string Pin { get; set; }
    }

    /// <summary>A signature made by the service and the signer's certificate.</summary>
    public class DosTekSignDataResult
    {
        public byte[] Signature { get; set; }

        public X509Certificate2 Certificate { get; set; }
    }

    /// <summary>Signs data or a hash with the key that the service holds for the credentials.</summary>
    public class DosTekCryptoProvider
    {
        public DosTekCredentials Credentials { get; private set; }

        public DosTekCryptoProvider(DosTekCredentials credentials)
        {
            Credentials = credentials;
        }

        public DosTekSignDataResult SignData(byte[] data)
        {
            throw new NotSupportedException("Подпись через облачный сервис DosTek не реализована.");
        }

        public DosTekSignDataResult SignHash(byte[] hash)
        {
            throw new NotSupportedException("Подпись через облачный сервис DosTek не реализована.");
        }
    }
}

namespace DosTekCryptoServiceClient.Extensions
{
    public static class ByteArrayExtensions
    {
        public static string ToBase64String(this byte[] source)
        {
            return Convert.ToBase64String(source);
        }
    }
}
