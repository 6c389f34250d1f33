/*
 * Holds the outcome of checking one signature as five item results and derives a single overall
 * status from them. StatusCodes supplies the four string values that items carry. A new result
 * starts with every item NOT_DEFINED, and callers replace items as checks finish. Acceptable
 * message codes can then turn chosen failures into OK, either by rewriting items
 * (CorrectWithAcceptableCodes) or by testing without changing anything (IsNotAcceptable). Two
 * renderers produce a plain-text and an HTML list of the five items.
 */
using System;
using System.Linq;
using System.Text;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using com.aldalin.brasalor.Commons.Localization.Extensions;

namespace com.aldalin.brasalor.CryptoCore.EDocument.Checker
{
    /// <summary>
    /// Statuses are plain strings and are compared with Equals or !=, so a value outside these four
    /// is possible and falls to NOT_DEFINED in Status.
    /// </summary>
    [Serializable]
    public class StatusCodes
    {
        public const String OK = "OK";
        public const String WARNING = "WARNING";
        public const String FAILED = "FAILED";
        public const String NOT_DEFINED = "NOT_DEFINED";
    }
    [Serializable]
    public class SignatureCheckingResult
    {
        public ItemCheckingResult SignatureValid { get; set; }
        public ItemCheckingResult CertificateIssuerValid { get; set; }
        public ItemCheckingResult CertificateAuthorityValid { get; set; }
        public ItemCheckingResult CertificateExpirationValid { get; set; }
        public ItemCheckingResult CertificateRevocationValid { get; set; }

        /// <summary>
        /// Codes come in the same fixed order as CheckingResults: signature, issuer, authority,
        /// expiration, revocation.
        /// </summary>
        public int[] MessageCodes { get { return CheckingResults.Select(x=>x.MessageCode).ToArray(); }}

        /// <summary>
        /// A new array is built on each read from the current properties, so it reflects later
        /// replacements. Every item must be non-null for Status and IsNotAcceptable to work.
        /// </summary>
        public ItemCheckingResult[] CheckingResults { get { return new[] {SignatureValid, CertificateIssuerValid, CertificateAuthorityValid, CertificateExpirationValid, CertificateRevocationValid}; } }

        /// <summary>
        /// Precedence is FAILED, then NOT_DEFINED, then WARNING, then OK. For example, one WARNING
        /// item plus one untouched NOT_DEFINED item gives NOT_DEFINED, not WARNING.
        /// </summary>
        public String Status {get{

            if(CheckingResults.Any(x=>x.Status.Equals(StatusCodes.FAILED))) return StatusCodes.FAILED;
            if(CheckingResults.Any(x=>x.Status.Equals(StatusCodes.NOT_DEFINED))) return StatusCodes.NOT_DEFINED;
            if(CheckingResults.Any(x=>x.Status.Equals(StatusCodes.WARNING))) return StatusCodes.WARNING;
            if(CheckingResults.All(x=>x.Status.Equals(StatusCodes.OK))) return StatusCodes.OK;
            // Reached only when some item holds a status string outside the four constants.
            return StatusCodes.NOT_DEFINED;
        }
        }
        /// <summary>
        /// Every item starts NOT_DEFINED, so a result whose checks were never filled in reports
        /// NOT_DEFINED overall.
        /// </summary>
        public SignatureCheckingResult()
        {
            SignatureValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
            CertificateIssuerValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
            CertificateAuthorityValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
            CertificateExpirationValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
            CertificateRevocationValid = new ItemCheckingResult(StatusCodes.NOT_DEFINED);
        }
        
        /// <summary>
        /// Mutates this instance and returns it for chaining. When the overall status is already OK
        /// nothing changes. Otherwise any item whose code is in the list is replaced with a fresh
        /// OK result, which drops its original message. Example: revocation FAILED with code 5 and
        /// every other item OK; with acceptable codes {5}, revocation becomes OK and Status becomes
        /// OK.
        /// </summary>
        public SignatureCheckingResult CorrectWithAcceptableCodes(int[] acceptableCodes)
        {
            if (this.Status != StatusCodes.OK)
            {
                if (SignatureValid.MessageCode.In(acceptableCodes)) SignatureValid = new ItemCheckingResult(StatusCodes.OK);
                if (CertificateIssuerValid.MessageCode.In(acceptableCodes)) CertificateIssuerValid = new ItemCheckingResult(StatusCodes.OK);
                if (CertificateAuthorityValid.MessageCode.In(acceptableCodes)) CertificateAuthorityValid = new ItemCheckingResult(StatusCodes.OK);
                if (CertificateExpirationValid.MessageCode.In(acceptableCodes)) CertificateExpirationValid = new ItemCheckingResult(StatusCodes.OK);
                if (CertificateRevocationValid.MessageCode.In(acceptableCodes)) CertificateRevocationValid = new ItemCheckingResult(StatusCodes.OK);
            }
            return this;
        }

        /// <summary>
        /// True when an item is not OK and its code is not among the acceptable codes.
        /// </summary>
        public bool IsNotAcceptable(int[] acceptableCodes)
        {
            return CheckingResults.Any(x => x.Status != StatusCodes.OK && x.MessageCode.NotIn(acceptableCodes));
        }

        /// <summary>
        /// Each item is rendered through its own ToString, one labelled line per item, separated by
        /// CRLF.
        /// </summary>
        public override String ToString()
        {
            return String.Concat("Подпись документа: ", SignatureValid, 
                               "\r\nИздатель сертификата: ", CertificateIssuerValid,
                               "\r\nПрава пользования: ", CertificateAuthorityValid, 
                               "\r\nСрок действия: ", CertificateExpirationValid,
                               "\r\nОтозванность сертификата: ", CertificateRevocationValid);
        }
        /// <summary>
        /// Labels pass through Localize before formatting, while item text comes from each item's
        /// ToString.
        /// </summary>
        public String ToStringHTML()
        {
            return new StringBuilder().Append("<ul>")
                        .Append(String.Format("<li>{0}: {1}</li>", "Подпись документа".Localize(), SignatureValid))
                        .Append(String.Format("<li>{0}: {1}</li>", "Издатель сертификата".Localize(), CertificateIssuerValid))
                        .Append(String.Format("<li>{0}: {1}</li>", "Права пользования".Localize(), CertificateAuthorityValid))
                        .Append(String.Format("<li>{0}: {1}</li>", "Срок действия".Localize(), CertificateExpirationValid))
                        .Append(String.Format("<li>{0}: {1}</li>", "Отозванность сертификата".Localize(), CertificateRevocationValid))
                    .Append("</ul>").ToString();
        }
    }
}
