/*
 * Decides whether a certificate is revoked by reading its CRL distribution points and getting each
 * list from a process-wide cache or over the network. The first list whose signature checks
 * against the issuer's public key decides the answer. The constructor converts both .NET
 * certificates to BouncyCastle form once. CheckCertificateRevocation walks the distribution points
 * in order, and IsSignedByIssuer screens each candidate list. Downloaded lists sit in a static
 * dictionary keyed by distribution point URL, so a list fetched for one certificate is reused by
 * later checks while the current time lies between its ThisUpdate and NextUpdate.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using com.aldalin.brasalor.CryptoCore.Helpers;
using com.aldalin.brasalor.CryptoCore.Helpers.Extensions;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace com.aldalin.brasalor.CryptoCore.Checking
{
    public class RevocationHelper
    {
        /// <summary>
        /// Static cache of parsed lists keyed by distribution point URL, shared by every instance;
        /// an entry is overwritten only when a fresh download for that URL returns data.
        /// </summary>
        private static readonly IDictionary<string, X509Crl> CrlFileRepository = new Dictionary<string, X509Crl>();

        private Org.BouncyCastle.X509.X509Certificate RevocationCheckCertificate
        {
            get;
            set;
        }

        /// <summary>
        /// Издатель сертификата (null, если цепочка его не нашла): список отзыва принимается, только если подписан его ключом.
        /// </summary>
        private Org.BouncyCastle.X509.X509Certificate IssuerCertificate
        {
            get;
            set;
        }

        public RevocationHelper(X509Certificate2 certificate, X509Certificate2 issuer)
        {
            // Kept in BouncyCastle form because both the distribution point lookup and
            // X509Crl.IsRevoked work on that type.
            RevocationCheckCertificate = DotNetUtilities.FromX509Certificate(certificate);
            // A null issuer stays null, which makes IsSignedByIssuer reject every list, so the
            // check then ends in RevocationStatusUnknown.
            IssuerCertificate = issuer == null ? null : DotNetUtilities.FromX509Certificate(issuer);
        }

        /// <summary>
        /// Метод проверки сертификата по списку отозванных сертификатов.
        /// </summary>
        /// <returns>
        /// NoError, если сертификат не отозван. Revoked – в противном случае.
        /// RevocationStatusUnknown – если не удалось получить действующий список отозванных сертификатов,
        /// подписанный издателем сертификата.
        /// </returns>
        public X509ChainStatusFlags CheckCertificateRevocation()
        {
            string[] crlDistributionPoints = RevocationCheckCertificate.GetCrlDistributionPoints();
            // Without any distribution point there is nowhere to get a list from, so the status
            // cannot be known.
            if (crlDistributionPoints.IsEmpty())
            {
                return X509ChainStatusFlags.RevocationStatusUnknown;
            }
            
            foreach (string crlDistributionPoint in crlDistributionPoints)
            {
                // The cached list for this URL, or null when nothing has been cached for it yet.
                X509Crl revocationList = CrlFileRepository.ContainsKey(crlDistributionPoint)
                                             ? CrlFileRepository[crlDistributionPoint]
                                             : null;

                // Скачиваем crl-файл только, если его нет или истек его срок действия.
                if (revocationList.IsNull() || !DateTime.Now.IsBetween(revocationList.ThisUpdate.ToLocalTime(), revocationList.NextUpdate.Value.ToLocalTime()))
                {
                    // Cleared first so that an expired cached list is not used in this pass if the
                    // URL check or the download fails.
                    revocationList = null;
                    if (FileDownloader.CheckUrl(crlDistributionPoint))
                    {
                        byte[] revocationListData = FileDownloader.DownloadFile(crlDistributionPoint);
                        if (revocationListData.IsNotEmpty())
                        {
                            revocationList = new X509CrlParser().ReadCrl(revocationListData);
                            // Only a non-empty download replaces the cache entry.
                            CrlFileRepository[crlDistributionPoint] = revocationList;
                        }
                    }
                }

                // A missing list or one not signed by the issuer is skipped, and the next
                // distribution point is tried.
                if (revocationList.IsNotNull() && IsSignedByIssuer(revocationList))
                {
                    return revocationList.IsRevoked(RevocationCheckCertificate)
                               ? X509ChainStatusFlags.Revoked
                               : X509ChainStatusFlags.NoError;
                }
            }

            // Reached when no distribution point yielded a list signed by the issuer.
            return X509ChainStatusFlags.RevocationStatusUnknown;
        }

        private bool IsSignedByIssuer(X509Crl revocationList)
        {
            if (IssuerCertificate.IsNull())
            {
                return false;
            }

            try
            {
                // Verify throws when the signature does not match the key; that exception and any
                // other become false.
                revocationList.Verify(IssuerCertificate.GetPublicKey());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
