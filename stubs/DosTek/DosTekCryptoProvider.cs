// Stand-in for the DosTek cloud signing client (DosTekCryptoServiceClient): the members that
// DosTekCloudCryptoServiceProvider (CryptoCore) calls. It posts the data or hash, Base64, with the INN and PIN as a form
// to CryptoServiceUrl + "/signData" or "/signHash"; the service answers with a form holding the signature and the
// signer's DER certificate (Base64), or refuses with an HTTP error whose text comes back in a CryptographicException.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;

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
            return Sign("signData", data);
        }

        public DosTekSignDataResult SignHash(byte[] hash)
        {
            return Sign("signHash", hash);
        }

        private DosTekSignDataResult Sign(string operation, byte[] content)
        {
            var form = new NameValueCollection
            {
                { "inn", Credentials.Inn },
                { "pin", Credentials.Pin },
                { "data", Convert.ToBase64String(content) }
            };
            byte[] answer;
            using (var client = new WebClient())
            {
                try
                {
                    answer = client.UploadValues(Credentials.CryptoServiceUrl.TrimEnd('/') + "/" + operation, form);
                }
                catch (WebException e) when (e.Response != null)
                {
                    using (var reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        throw new CryptographicException("Сервис подписи DosTek отказал: " + reader.ReadToEnd(), e);
                    }
                }
            }

            var result = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(answer));
            return new DosTekSignDataResult
            {
                Signature = Convert.FromBase64String(result["signature"]),
                Certificate = new X509Certificate2(Convert.FromBase64String(result["certificate"]))
            };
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
