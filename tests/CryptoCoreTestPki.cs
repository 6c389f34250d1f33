/*
 * Builds a throwaway PKI for the CryptoCore tests with BouncyCastle: a self-signed CA with its own
 * RSA key, end certificates saved as password-protected PKCS#12 files in a per-instance temp
 * folder, and CRLs signed by the CA. A background thread answers HTTP requests on a free loopback
 * port with whatever CrlData holds at request time, so tests switch the served CRL by assigning
 * it. TrustCa adds the CA to the current user's root store for the length of a using block, and
 * Dispose closes the listener, ending that thread, then deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace Tests
{
    /// <summary>
    /// Test PKI for CryptoCore, made with BouncyCastle in a temporary folder: a CA, PKCS#12 key containers
    /// issued by it, its CRL, and an HTTP server on 127.0.0.1 that serves the CRL.
    /// </summary>
    public sealed class CryptoCoreTestPki : IDisposable
    {
        /// <summary>
        /// Password of every PKCS#12 container Issue writes; the tests' providers open keys with
        /// it.
        /// </summary>
        public const string Pin = "1234";
        private static readonly SecureRandom Random = new SecureRandom();
        /// <summary>
        /// Each instance has its own CA key, so two instances with the same CA name still sign with
        /// different keys.
        /// </summary>
        private readonly AsymmetricCipherKeyPair caKeys = NewKeys();
        private readonly HttpListener server = new HttpListener();
        /// <summary>
        /// Starts at the clock's ticks and is incremented once per certificate, so serials within
        /// an instance differ and CRL entries can name them.
        /// </summary>
        private long serial = DateTime.Now.Ticks;

        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "cc-" + Guid.NewGuid().ToString("N"));
        public BcCertificate Ca { get; }
        public string CrlUrl { get; }
        public byte[] CrlData { get; set; }
        /// <summary>
        /// Read on each Crl call; an object initializer sets it only after the constructor has made
        /// the first CrlData with the default.
        /// </summary>
        public DateTime NextUpdate { get; set; } = DateTime.UtcNow.AddDays(1);

        public CryptoCoreTestPki(string caName = "Test CA")
        {
            Directory.CreateDirectory(Dir);
            Ca = Certificate(caName, caName, caKeys.Public, DateTime.UtcNow.AddYears(-2), DateTime.UtcNow.AddYears(2), KeyUsage.KeyCertSign | KeyUsage.CrlSign, null, true);
            // Binding to port 0 makes the system choose a free port; the listener is stopped at
            // once so that HttpListener can take it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            CrlUrl = "http://127.0.0.1:" + port + "/ca.crl";
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // The first CRL lists nothing, so no issued certificate is revoked until a test
            // replaces CrlData.
            CrlData = Crl();
            // Background, so the serving thread does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public X509Certificate2 CaCertificate => new X509Certificate2(Ca.GetEncoded());

        /// <summary>A key container "name.p12" (Pin) signed by the CA; returns its certificate with the private key.</summary>
        public X509Certificate2 Issue(string name, int keyUsage = KeyUsage.DigitalSignature | KeyUsage.NonRepudiation, DateTime? notBefore = null, DateTime? notAfter = null)
        {
            var keys = NewKeys();
            // The issuer is the CA's subject, which already starts with CN=, so Certificate leaves
            // it unchanged; the CRL address becomes the distribution point.
            var certificate = Certificate("CN=" + name, Ca.SubjectDN.ToString(), keys.Public, notBefore ?? DateTime.UtcNow.AddDays(-1), notAfter ?? DateTime.UtcNow.AddDays(10), keyUsage, CrlUrl, false);
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry(name, new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            var path = Path.Combine(Dir, name + ".p12");
            using (var file = File.Create(path))
            {
                store.Save(file, Pin.ToCharArray(), Random);
            }

            // Loading the saved container gives the certificate its private key; Exportable lets
            // callers export that key.
            return new X509Certificate2(path, Pin, X509KeyStorageFlags.Exportable);
        }

        /// <summary>Puts the CA among the current user's trusted roots until disposed.</summary>
        public IDisposable TrustCa()
        {
            return new TrustedRoot(CaCertificate);
        }

        private sealed class TrustedRoot : IDisposable
        {
            private readonly X509Certificate2 certificate;

            public TrustedRoot(X509Certificate2 certificate)
            {
                this.certificate = certificate;
                Change(store => store.Add(certificate));
            }

            public void Dispose() => Change(store => store.Remove(certificate));

            /// <summary>
            /// Each change opens the current user's root store for writing, applies the change and
            /// closes the store.
            /// </summary>
            private static void Change(Action<X509Store> change)
            {
                var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                change(store);
                store.Close();
            }
        }

        /// <summary>The CA's CRL listing the given certificates.</summary>
        public byte[] Crl(params X509Certificate2[] revoked)
        {
            var generator = new X509V2CrlGenerator();
            generator.SetIssuerDN(Ca.SubjectDN);
            // thisUpdate lies five minutes back so the CRL is already in force when checked.
            generator.SetThisUpdate(DateTime.UtcNow.AddMinutes(-5));
            generator.SetNextUpdate(NextUpdate);
            foreach (var certificate in revoked)
            {
                // X509Certificate2.SerialNumber is a hexadecimal string, so it is read in base 16
                // to match the number the certificate was given.
                generator.AddCrlEntry(new BigInteger(certificate.SerialNumber, 16), DateTime.UtcNow.AddMinutes(-1), CrlReason.KeyCompromise);
            }

            return generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", caKeys.Private)).GetEncoded();
        }

        private BcCertificate Certificate(string subject, string issuer, AsymmetricKeyParameter key, DateTime notBefore, DateTime notAfter, int keyUsage, string crlUrl, bool ca)
        {
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(Interlocked.Increment(ref serial)));
            generator.SetSubjectDN(new X509Name(subject.StartsWith("CN=") ? subject : "CN=" + subject));
            generator.SetIssuerDN(new X509Name(issuer.StartsWith("CN=") ? issuer : "CN=" + issuer));
            generator.SetNotBefore(notBefore);
            generator.SetNotAfter(notAfter);
            generator.SetPublicKey(key);
            // Both extensions are critical; the CA gets ca true with KeyCertSign and CrlSign,
            // issued certificates get ca false.
            generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(ca));
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(keyUsage));
            // Only issued certificates get a distribution point, since the CA is built with crlUrl
            // null.
            if (crlUrl != null)
            {
                var point = new DistributionPoint(new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier, crlUrl))), null, null);
                generator.AddExtension(X509Extensions.CrlDistributionPoints, false, new CrlDistPoint(new[] { point }));
            }

            return generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", caKeys.Private));
        }

        private static AsymmetricCipherKeyPair NewKeys()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(Random, 1024));
            return generator.GenerateKeyPair();
        }

        private void Serve()
        {
            while (server.IsListening)
            {
                try
                {
                    var context = server.GetContext();
                    // CrlData is read per request, so a new assignment is served from the next
                    // request on; other paths or null CrlData get 404.
                    var data = context.Request.Url.AbsolutePath == "/ca.crl" ? CrlData : null;
                    context.Response.StatusCode = data == null ? 404 : 200;
                    // A HEAD request gets the status code without a body.
                    if (data != null && context.Request.HttpMethod == "GET")
                    {
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }

                    context.Response.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        public void Dispose()
        {
            // Closing the listener stops Serve; then the folder with every issued container is
            // deleted.
            server.Close();
            Directory.Delete(Dir, true);
        }
    }
}
