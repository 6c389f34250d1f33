/*
 * Runs the web example end to end. It builds a site folder inside a temporary openssl PKI from an
 * issued signer key, the example's web.config and the DLLs in its bin folder. It then starts the
 * example's serve.sh on a free loopback port and posts two files to /edoc. Each returned XML
 * e-document is checked for its fields and for the message codes that CryptoCoreImplementation
 * reports. The site must be fully copied before the server starts, and the finally block stops the
 * server before the PKI's using block ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using com.aldalin.brasalor.CryptoCore.Core;
using com.aldalin.brasalor.CryptoCore.Principal;
using com.aldalin.brasalor.CryptoCore.Providers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// CryptoCore's web application (examples/web) under Mono's ASP.NET server behind nginx (examples/web/serve.sh): a copy of it in a temporary folder, its key made
    /// with openssl under App_Data/KeyStore, files posted to /edoc. The key is found only through web.config's
    /// CryptoParametersString (name, PIN) and the default KeyStore path with ${basedir} expanded to that folder.
    /// </summary>
    public class CryptoCoreWebTests
    {
        [Fact]
        public void WebApplicationSignsEachUploadedFileWithItsConfiguredKey()
        {
            // Climbs from the test binaries' folder to the first ancestor holding Project.sln, so
            // the examples folder is reached from the repository root. The test therefore has to
            // run from somewhere inside the repository tree.
            var repository = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repository, "Project.sln"))) repository = Path.GetDirectoryName(repository);
            using (var pki = new OpenSSLTestPki())
            {
                pki.MakeCa("ca");
                // Issue returns the path of the signer's key file. The copy below renames it
                // signer.p12 in App_Data/KeyStore, the folder the site's KeyStore path resolves
                // to.
                var key = pki.Issue("ca", "signer");
                var root = pki.PathOf("web");
                Directory.CreateDirectory(Path.Combine(root, "App_Data", "KeyStore"));
                Directory.CreateDirectory(Path.Combine(root, "bin"));
                File.Copy(key, Path.Combine(root, "App_Data", "KeyStore", "signer.p12"));
                File.Copy(Path.Combine(repository, "examples", "web", "web.config"), Path.Combine(root, "web.config"));
                foreach (var file in Directory.GetFiles(Path.Combine(repository, "examples", "web", "bin"), "*.dll"))
                {
                    File.Copy(file, Path.Combine(root, "bin", Path.GetFileName(file)));
                }

                // Binding to port 0 lets the system pick a free port. The listener is stopped at
                // once so that serve.sh can bind the same port number.
                var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
                listener.Start();
                var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // serve.sh receives the site folder and the port as arguments. With
                // UseShellExecute false, server.Id is the id of the bash process, and that process
                // is the one the finally block signals.
                var server = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(repository, "examples", "web", "serve.sh")}\" \"{root}\" {port}") { UseShellExecute = false });
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
                {
                    try
                    {
                        // Polls up to 100 times at 200 ms, about 20 seconds in all, until a TCP
                        // connect succeeds. If the server never answers, the loop simply ends and
                        // the first post fails instead.
                        for (var tries = 0; !Connects(port) && tries < 100; tries++) Thread.Sleep(200);
                        Func<byte[], string, string> post = (data, name) =>
                        {
                            // The bytes go in form field "file" under the fixed file name
                            // "upload", and the real name travels separately in field "name". The
                            // returned Name and Type must therefore come from that field:
                            // "report.txt" gives Name "report" and Type "[.txt]".
                            var form = new MultipartFormDataContent { { new ByteArrayContent(data), "file", "upload" }, { new StringContent(name), "name" } };
                            var answer = client.PostAsync($"http://127.0.0.1:{port}/edoc", form).Result;
                            // The body is read before the status assert so that a failing response
                            // shows its text as the assertion message.
                            var text = answer.Content.ReadAsStringAsync().Result;
                            Assert.True(answer.IsSuccessStatusCode, text);
                            return text;
                        };
                        var report = post(Encoding.UTF8.GetBytes("first report"), "report.txt");
                        var image = post(new byte[] { 0, 1, 2, 255 }, "scan.png");

                        // A separate provider configured only with Provider "OpenSSL" is used to
                        // check the returned documents, independently of the server.
                        var core = new CryptoCoreImplementation(new CryptoProvider().Init(new CryptoParameters { Provider = "OpenSSL" }));
                        // The expected X509Certificate text is the PEM body: the base64 lines
                        // joined together with the BEGIN and END armour lines dropped.
                        var certificate = string.Concat(File.ReadAllLines(pki.PathOf("signer.pem")).Where(line => !line.StartsWith("-----")));
                        foreach (var (eDocument, name, type, content) in new[] { (report, "report", "[.txt]", "first report"), (image, "scan", "[.png]", "\0\u0001\u0002\u00ff") })
                        {
                            var xml = new XmlDocument();
                            xml.LoadXml(eDocument);
                            Assert.Equal(new[] { name, type, Convert.ToBase64String(content.Select(c => (byte)c).ToArray()), certificate },
                                new[] { "Name", "Type", "Data", "X509Certificate" }.Select(tag => xml.GetElementsByTagName(tag)[0].InnerText));
                            // Signature, key usage and validity hold; the test CA is not trusted (20), the key names no CRL (51).
                            Assert.Equal(new[] { 0, 20, 0, 0, 51 }, core.CheckEDocument(eDocument, new int[0]).MessageCodes);
                        }
                    }
                    finally
                    {
                        // Sends TERM to the bash process and waits for kill itself to finish, then
                        // waits for the server process to exit before leaving the using blocks.
                        Process.Start("kill", "-TERM " + server.Id).WaitForExit();
                        server.WaitForExit();
                    }
                }
            }
        }

        private static bool Connects(int port)
        {
            // Opens and immediately closes a TCP connection. Only a SocketException counts as "not
            // listening yet"; any other exception propagates.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }
    }
}
