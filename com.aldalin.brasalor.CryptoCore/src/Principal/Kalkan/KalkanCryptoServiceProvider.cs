/*
 * Signs and verifies XML through the Kalkan XMLClass layer, and checks a certificate against a CRL
 * using the OpenSSL wrappers. Init must run first, because it stores the parameters and creates
 * the XMLClass instance that SignXml and VerifyXml use. Each of those calls wraps its work between
 * initXML and freeXML. Signing uses the key file that CertificatePathHelper finds from the
 * parameters, together with DefaultPIN. Plain-data signing and verification throw
 * NotSupportedException.
 */
namespace com.aldalin.brasalor.CryptoCore.Principal.Kalkan
{
    using System;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using com.aldalin.brasalor.Commons.Helpers;
    using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
    using com.aldalin.brasalor.Commons.Logging;
    using CryptoCore.Checking;
    using CryptoCore.Helpers;
    using CryptoCore.Helpers.Extensions;
    using global::OpenSSL.Core;
    using global::OpenSSL.X509;
    using global::OpenSSL.XMLsec;
    using Org.BouncyCastle.Security;
    using X509Certificate = global::OpenSSL.X509.X509Certificate;

    /// <summary>
    /// Криптопровайдер Kalkan.
    /// </summary>
    public class KalkanCryptoServiceProvider : ICryptoServiceProvider
    {
        /// <summary>
        /// Kalkan layer
        /// </summary>
        private XMLClass xmlClass;

        /// <summary>
        /// Certificate path
        /// </summary>
        protected string DefaultCertificatePath => new CertificatePathHelper().GetCertificatePath(this.Parameters);

        /// <summary>
        /// Параметры провайдера.
        /// </summary>
        public CryptoParameters Parameters { get; set; }

        public ICryptoServiceProvider Init(CryptoParameters parameters)
        {
            // Parameter validation runs only when UseCSPToSignData is set; otherwise the
            // parameters are stored exactly as given.
            if (parameters.UseCSPToSignData)
            {
                this.GetParametersValidator().Validate(parameters);
            }

            this.Parameters = parameters;
            this.xmlClass = new XMLClass();

            return this;
        }

        public string SignXml(string sourceXml)
        {
            this.xmlClass.initXML();

            try
            {
                // The XML is passed in as UTF-8 bytes, and the signed output is decoded back from
                // UTF-8.
                var data = this.xmlClass.signXMLbytes(sourceXml.GetBytes(Encoding.UTF8), this.DefaultCertificatePath, this.Parameters.DefaultPIN, "");

                return data.GetString(Encoding.UTF8);
            }
            finally
            {
                // freeXML runs even when signing throws, so every initXML has a matching release.
                this.xmlClass.freeXML();
            }
        }

        /// <summary>
        /// The certificate argument is not used; this behaves exactly like SignXml(sourceXml).
        /// </summary>
        public string SignXml(string sourceXml, X509Certificate2 certificate) =>
            this.SignXml(sourceXml);

        /// <summary>
        /// The certificate, digest method and signature method arguments are not passed on; the
        /// call is the same as SignXml(sourceXml).
        /// </summary>
        public string SignXml(string sourceXml, X509Certificate2 certificate, string digestMethod, string signatureMethod) =>
            this.SignXml(sourceXml);

        public string SignData(string sourceData)
        {
            throw new NotSupportedException();
        }

        public string SignData(string sourceData, X509Certificate2 certificate)
        {
            throw new NotSupportedException();
        }

        public bool VerifyXml(string sourceXml)
        {
            this.xmlClass.initXML();

            try
            {
                // Root certificate paths gathered from CAStorePath are passed along with the XML
                // bytes.
                var result = this.xmlClass.verifyXMLbytes(sourceXml.GetBytes(Encoding.UTF8),
                    RootCertificateHelper.GetPaths(this.Parameters.CAStorePath));

                // Only a result of exactly 1 counts as a valid signature; any other code gives
                // false.
                return result == 1;
            }
            finally
            {
                this.xmlClass.freeXML();
            }
        }

        public bool VerifyData(string signature, string sourceData, X509Certificate2 certificate)
        {
            throw new NotSupportedException();
        }

        public bool IsInstalled()
        {
            return true;
        }

        public bool IsVerifyDataModeOn()
        {
            return this.Parameters.UseCSPToVerifyData;
        }

        public ICryptoParametersValidator GetParametersValidator()
        {
            return new KalkanCryptoParametersValidator();
        }

        public X509Certificate2 ExportDefaultCertificate()
        {
            using (BIO file = BIO.File(this.DefaultCertificatePath, "rb"))
            {
                // The PIN opens the PKCS#12 key file, and the returned certificate is rebuilt from
                // its PEM form.
                var cert = X509Certificate.FromPKCS12(file, this.Parameters.DefaultPIN);

                return new X509Certificate2(cert.PEM);
            }
        }

        public CertificateValidationResult VerifyCertificate(X509Certificate2 certificate, DateTime dateTimeContext)
        {
            try
            {
                string crlPath = string.Empty;
                // Distribution point URLs are tried in the order the certificate lists them. The
                // first one that FileDownloader.CheckUrl accepts is mapped to a local CRL file
                // path; if none is accepted, crlPath stays empty.
                foreach (var crlDistributionPoint in DotNetUtilities.FromX509Certificate(certificate).GetCrlDistributionPoints())
                {
                    if (FileDownloader.CheckUrl(crlDistributionPoint))
                    {
                        crlPath = CertificateRevocationListStore.GetCrlFilePath(crlDistributionPoint);
                        break;
                    }
                }

                byte[] certBytes;

                // Тип сертификата PEM не срабатывает, пробовал разные, делаем обход через DER.
                certBytes = certificate.Export(X509ContentType.Cert);

                // The certificate goes in as DER bytes and the CRL file is read as DER, which
                // matches the export above.
                using (var bioCert = new BIO(certBytes))
                using (var bioCrl = BIO.File(crlPath, "rb"))
                using (var crl = X509_CRL.FromDER(bioCrl))
                using (var storeContext = new X509StoreContext())
                {
                    int result = storeContext.checkByCrl(crl, X509Certificate.FromDER(bioCert));
                    // When checkByCrl returns 1, a default result is produced; any other value is
                    // reported with the CertificateRevocated code.
                    return result == 1 ? new CertificateValidationResult() : new CertificateValidationResult(MessageCodesRepository.CertificateRevocated);
                }
            }
            catch(Exception ex)
            {
                Log.Error("Проверка сертификата через Kalkan завершилась ошибкой. Лог проверки: {0}");
                Log.Error(ex);

                // Any exception thrown above, for example while opening the CRL file, becomes a
                // result carrying the exception message instead of propagating.
                return new CertificateValidationResult(ex.Message);
            }
        }

        /// <summary>
        /// Accepts every password without checking it.
        /// </summary>
        public bool CheckPassword(string password) =>
            true;
    }
}
