/*
 * Adapts a COM signing component, created by class ID, to the crypto service provider interface.
 * Init opens the PKCS#12 keystore at KeystorePath with the default PIN on the shared instance.
 * Signing and certificate export then use DefaultKeyUID from that keystore, so Init must come
 * first. Certificate verification and password checks each create their own COM instance, so their
 * settings and PIN stay off the shared one. The overloads that take a certificate or algorithm
 * URLs ignore those arguments and sign with the default key.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using com.aldalin.brasalor.Commons.Logging;
using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.Helpers;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using IolaCOM;
using Org.BouncyCastle.Security;

namespace com.aldalin.brasalor.CryptoCore.Principal.IolaCOM
{
    public class IolaCOMCryptoServiceProvider : ICryptoServiceProvider
    {
        /// <summary>
        /// Created in the constructor and given its keystore and PIN by Init; signing, XML
        /// verification and export all use it.
        /// </summary>
        private readonly IolaCOM2 iolaInstance;

        public CryptoParameters Parameters
        {
            get;
            set;
        }

        public IolaCOMCryptoServiceProvider()
        {
            // The COM class is looked up by its registered class ID; CreateInstance throws if that
            // class is not registered on the machine.
            iolaInstance = (IolaCOM2) Activator.CreateInstance(
                Type.GetTypeFromCLSID(new Guid("71F25775-2E0C-4111-98DB-6E528BDE1F99")));
            // The same ProvType is set on every instance this class creates.
            iolaInstance.ProvType = 25;
        }

        public ICryptoServiceProvider Init(CryptoParameters parameters)
        {
            this.Parameters = parameters;
            // SetDefaultPIN is called on the object that InitializePKCS12Keystore returns, so the
            // PIN applies to the keystore just opened.
            iolaInstance.InitializePKCS12Keystore(this.Parameters.KeystorePath).SetDefaultPIN(this.Parameters.DefaultPIN);
            return this;
        }

        public string SignXml(string sourceXml)
        {
            // Signs with the default key of the keystore opened in Init.
            return iolaInstance.SignXML(Parameters.DefaultKeyUID, 0, "utf-16", sourceXml, null);
        }

        public string SignXml(string sourceXml, X509Certificate2 certificate)
        {
            return SignXml(sourceXml);
        }

        public string SignXml(string sourceXml, X509Certificate2 certificate, string digestMethod, string signatureMethod)
        {
            return SignXml(sourceXml);
        }

        public string SignData(string sourceData)
        {
            return iolaInstance.SignData2(Parameters.DefaultKeyUID, 94, sourceData, "");
        }

        public string SignData(string sourceData, X509Certificate2 certificate)
        {
            return SignData(sourceData);
        }

        public bool VerifyXml(string sourceXml)
        {
            try
            {
                // Any exception from the component is logged, and the signature is reported as not
                // valid instead of the error being thrown.
                return iolaInstance.VerifyXML(null, 0, "utf-16", sourceXml);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
        }

        public bool VerifyData(string signature, string sourceData, X509Certificate2 certificate)
        {
            return true;
        }

        public bool IsInstalled()
        {
            IolaCOMProviderInstallation installation = new IolaCOMProviderInstallation();
            return installation.CheckInstallation("");
        }

        public bool IsVerifyDataModeOn()
        {
            return Parameters.UseCSPToVerifyData;
        }

        public ICryptoParametersValidator GetParametersValidator()
        {
            return new IolaCOMCryptoParametersValidator();
        }

        public X509Certificate2 ExportDefaultCertificate()
        {
            string certFile = string.Empty;
            string certPath = string.Empty;

            // ExportDoc fills certFile through its ref argument; on true that text is read as
            // ASCII bytes and parsed as a certificate, otherwise null is returned.
            return iolaInstance.ExportDoc(Parameters.DefaultKeyUID, 3, 16, ref certFile, 0, ref certPath)
                ? new X509Certificate2(Encoding.ASCII.GetBytes(certFile))
                : null;
        }

        public CertificateValidationResult VerifyCertificate(X509Certificate2 certificate, DateTime dateTimeContext)
        {
            // A separate instance keeps the validation settings and CRL location off the instance
            // used for signing.
            IolaCOM2 verifier = (IolaCOM2) Activator.CreateInstance(
                Type.GetTypeFromCLSID(new Guid("71F25775-2E0C-4111-98DB-6E528BDE1F99")));
            verifier.ProvType = 25;

            try
            {
                verifier.ValidType = 1; // Проверка по списку аннулированных сертификатов
                verifier.UseSSCert = true; // Используются самоподписанные сертификаты

                string[] crlDistributionPoints = DotNetUtilities.FromX509Certificate(certificate).GetCrlDistributionPoints();
                // Only the first distribution point that passes CheckUrl is handed to the
                // verifier, together with a local file path for it; if none pass, no CRL location
                // is set.
                foreach (string crlDistributionPoint in crlDistributionPoints)
                {
                    if (FileDownloader.CheckUrl(crlDistributionPoint))
                    {
                        verifier.CrlFUrl = crlDistributionPoint;
                        verifier.CrlFPath = CertificateRevocationListStore.GetCrlFilePath(crlDistributionPoint);

                        break;
                    }
                }

                // The certificate is passed as Base64 of its DER encoding.
                string certificateAsBase64 = Convert.ToBase64String(certificate.Export(X509ContentType.Cert));
                verifier.ValidateDoc(certificateAsBase64, dateTimeContext);

                // Success is signalled only by ValidateDoc returning without an exception; the
                // parameterless result stands for a valid certificate.
                return new CertificateValidationResult();
            }
            catch (Exception e)
            {
                // The component's own error text is logged and becomes the failure reason in the
                // result.
                string verificationLog = verifier.GetLastErrorString();
                Log.Error("Проверка сертификата через IolaCOM завершилась ошибкой. Лог проверки: {0}", verificationLog);
                Log.Error(e);

                return new CertificateValidationResult(verificationLog);
            }
        }

        public bool CheckPassword(string password)
        {
            try
            {
                string certFile = string.Empty;
                string certPath = string.Empty;
                // A fresh instance lets a password be tried without changing the PIN of the shared
                // instance. The password counts as correct when the default certificate can be
                // exported with it, and any exception counts as a wrong password.
                IolaCOM2 checker = (IolaCOM2) Activator.CreateInstance(
                    Type.GetTypeFromCLSID(new Guid("71F25775-2E0C-4111-98DB-6E528BDE1F99")));
                checker.ProvType = 25;

                return checker.InitializePKCS12Keystore(Parameters.KeystorePath).SetDefaultPIN(password)
                    .ExportDoc(Parameters.DefaultKeyUID, 3, 16, ref certFile, 0, ref certPath);
            }
            catch
            {
                return false;
            }
        }
    }
}
