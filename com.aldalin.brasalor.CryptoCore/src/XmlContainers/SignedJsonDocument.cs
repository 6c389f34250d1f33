/*
 * Holds a JSON document, its signature value and the signer's certificate, and returns each of
 * them as stored through ISignedDocument. The signing time is not stored separately; it is parsed
 * on demand from a field inside the JSON.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using Newtonsoft.Json.Linq;

namespace com.aldalin.brasalor.CryptoCore.XmlContainers {
    public class SignedJsonDocument : ISignedDocument {
        public string OriginalJsonDocument { get; set; }
        public string SignatureValue { get; set; }
        public X509Certificate2 SignatureCertificate { get; set; }

        /// <summary>
        /// Returns only the signature string, not a document that contains it.
        /// </summary>
        public string GetSignedDocument() {
            return SignatureValue;
        }

        public string GetOriginalDocument() {
            return OriginalJsonDocument;
        }

        public X509Certificate2 ExtractSignatureCertificate() {
            return SignatureCertificate;
        }

        /// <summary>
        /// Any failure, such as invalid JSON, a missing field or an unexpected format, is logged
        /// and gives null instead of an exception.
        /// </summary>
        public DateTime? GetSignatureDateTimeContext() {
            try {
                return GetSigningDateTime(OriginalJsonDocument);
            } catch (Exception ex) {
                Commons.Logging.Log.Error(ex);
            }

            return null;
        }

        private static DateTime GetSigningDateTime(string jsonDocument) {
            var jObject = JObject.Parse(jsonDocument);

            // GetValue returns null when the field is absent, so the call after it throws and the
            // caller logs the exception.
            var signingDateTimeString = jObject.GetValue("SigningDateTime").ToObject<string>();

            // The format expects day.month.year with a four-digit year, a time whose milliseconds
            // follow a comma, then the literal GMT and an offset, ending like ",123 GMT+03:00".
            const string dateTimeFormat = "dd.MM.yyyy HH:mm:ss,fff 'GMT'zzz";
            return Commons.Helpers.CommonObjects.DateTimeHelper.ParseStringInvariant(signingDateTimeString, dateTimeFormat);
        }
    }
}
