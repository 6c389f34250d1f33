using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Test keys, certificates, PKCS#12 containers and CRLs made with the openssl tool in a temporary folder.
    /// </summary>
    public sealed class OpenSSLTestPki : IDisposable
    {
        public const string Pin = "1234";

        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "pki-" + Guid.NewGuid().ToString("N"));

        public OpenSSLTestPki() { Directory.CreateDirectory(this.Dir); }

        public string PathOf(string file) => Path.Combine(this.Dir, file);

        /// <summary>A self-signed CA with its own openssl ca database; returns its certificate path.</summary>
        public string MakeCa(string ca)
        {
            File.WriteAllText(this.PathOf(ca + ".cnf"), "[ca]\ndefault_ca=d\n[d]\ndatabase=" + this.PathOf(ca + ".idx") +
                "\ndefault_md=sha256\ndefault_crl_days=30\n[v3]\nbasicConstraints=critical,CA:true\nkeyUsage=keyCertSign,cRLSign\n");
            File.WriteAllText(this.PathOf(ca + ".idx"), "");
            this.Run($"req -x509 -newkey rsa:2048 -nodes -keyout {ca}.key -out {ca}.pem -days 30 -subj /CN={ca} -config {ca}.cnf -extensions v3");
            return this.PathOf(ca + ".pem");
        }

        /// <summary>A signing certificate issued by ca (with a CRL distribution point when crlUrl is given), and its
        /// PKCS#12 container protected by Pin; returns the container's path.</summary>
        public string Issue(string ca, string name, string crlUrl = null)
        {
            File.WriteAllText(this.PathOf(name + ".ext"), "keyUsage=digitalSignature,nonRepudiation\n" +
                (crlUrl == null ? "" : "crlDistributionPoints=URI:" + crlUrl + "\n"));
            this.Run($"req -newkey rsa:2048 -nodes -keyout {name}.key -out {name}.csr -subj /CN={name}");
            this.Run($"x509 -req -in {name}.csr -CA {ca}.pem -CAkey {ca}.key -set_serial {DateTime.Now.Ticks % 1000000000} -days 10 -out {name}.pem -extfile {name}.ext");
            this.Run($"pkcs12 -export -inkey {name}.key -in {name}.pem -out {name}.p12 -passout pass:{Pin}");
            return this.PathOf(name + ".p12");
        }

        public void Revoke(string ca, string name) =>
            this.Run($"ca -config {ca}.cnf -keyfile {ca}.key -cert {ca}.pem -revoke {name}.pem");

        /// <summary>The CA's current CRL in DER.</summary>
        public byte[] Crl(string ca)
        {
            this.Run($"ca -config {ca}.cnf -keyfile {ca}.key -cert {ca}.pem -gencrl -out {ca}.crl.pem");
            this.Run($"crl -in {ca}.crl.pem -outform DER -out {ca}.crl");
            return File.ReadAllBytes(this.PathOf(ca + ".crl"));
        }

        private void Run(string arguments)
        {
            var info = new ProcessStartInfo("openssl", arguments)
            {
                WorkingDirectory = this.Dir, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true,
            };
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEnd();
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException("openssl " + arguments + ": " + error);
            }
        }

        public void Dispose() => Directory.Delete(this.Dir, true);
    }
}
