// Stand-in for the DosTek cloud signing service (used through the DosTek client by CryptoCore's DosTekCloud provider).
// An HTTP server on 127.0.0.1 holding one key per INN: the PKCS#12 container "<INN>.p12" of its keys folder,
// opened with the PIN of each request (a wrong PIN is refused with 403, an unknown INN with 404). POST /signData
// signs the data (SHA256withRSA), POST /signHash signs a SHA-1/SHA-256/384/512 hash; the form fields are inn, pin
// and data (Base64); the answer is a form with the signature and the signer's DER certificate (Base64).
// Run alone: mono DosTekCloud.exe <keys folder> [port]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace DosTekCloud
{
    public sealed class DosTekCloudService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string keysFolder;

        /// <summary>Starts serving the keys of the folder on 127.0.0.1 (port 0: a free one).</summary>
        public DosTekCloudService(string keysFolder, int port = 0)
        {
            this.keysFolder = keysFolder;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; }

        public static void Main(string[] args)
        {
            var service = new DosTekCloudService(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
            Console.WriteLine("DosTek cloud signing stand-in at " + service.Url + " (runs until stopped)");
            Thread.Sleep(Timeout.Infinite);
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                int status;
                string answer;
                try
                {
                    status = Handle(context.Request, out answer);
                }
                catch (Exception e)
                {
                    status = 500;
                    answer = e.Message;
                }

                var body = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private int Handle(HttpListenerRequest request, out string answer)
        {
            string text;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }

            var form = HttpUtility.ParseQueryString(text);
            var inn = form["inn"] ?? "";
            var path = Path.Combine(keysFolder, inn + ".p12");
            if (request.HttpMethod != "POST" || (request.Url.AbsolutePath != "/signData" && request.Url.AbsolutePath != "/signHash"))
            {
                answer = "unknown operation " + request.HttpMethod + " " + request.Url.AbsolutePath;
                return 404;
            }

            if (inn.Length == 0 || !inn.All(char.IsDigit) || !File.Exists(path))
            {
                answer = "no key for INN " + inn;
                return 404;
            }

            var key = Open(path, form["pin"]);
            if (key == null)
            {
                answer = "wrong PIN for INN " + inn;
                return 403;
            }

            var data = Convert.FromBase64String(form["data"] ?? "");
            var rsa = key.GetRSAPrivateKey();
            byte[] signature;
            if (request.Url.AbsolutePath == "/signData")
            {
                signature = rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            else
            {
                var names = new[] { HashAlgorithmName.SHA1, HashAlgorithmName.SHA256, HashAlgorithmName.SHA384, HashAlgorithmName.SHA512 };
                var sizes = new[] { 20, 32, 48, 64 };
                var index = Array.IndexOf(sizes, data.Length);
                if (index < 0)
                {
                    answer = "a hash of " + data.Length + " bytes is no SHA-1 or SHA-2 hash";
                    return 400;
                }

                signature = rsa.SignHash(data, names[index], RSASignaturePadding.Pkcs1);
            }

            answer = "signature=" + HttpUtility.UrlEncode(Convert.ToBase64String(signature)) + "&certificate=" + HttpUtility.UrlEncode(Convert.ToBase64String(key.RawData));
            return 200;
        }

        /// <summary>The container's certificate with its key, or null when the PIN doesn't open it.</summary>
        private static X509Certificate2 Open(string path, string pin)
        {
            var password = (pin ?? "").ToCharArray();
            Pkcs12Store store;
            try
            {
                using (var file = File.OpenRead(path))
                {
                    store = new Pkcs12Store(file, password);
                }
            }
            catch (IOException)
            {
                return null;
            }

            using (var copy = new MemoryStream())
            {
                store.Save(copy, password, new SecureRandom());
                return new X509Certificate2(copy.ToArray(), pin, X509KeyStorageFlags.Exportable);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
