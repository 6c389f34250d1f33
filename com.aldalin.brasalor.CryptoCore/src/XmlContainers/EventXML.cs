/*
 * Reads the first actionName, usersIdentity and params elements of an event document, which gives
 * null when an element is absent. It reports the current local time as the signing time.
 */
using System;

namespace com.aldalin.brasalor.CryptoCore.XmlContainers {
    public class EventXML : SignedXmlDocument {
        public EventXML(string signedXmlRequest) : base(signedXmlRequest) { }

        public string ActionName() {
            return GetValue("actionName");
        }

        public string UsersIdentity() {
            return GetValue("usersIdentity");
        }

        public string Params() {
            return GetValue("params");
        }

        public override DateTime? SigninigDateTime() {
            return DateTime.Now;
        }
    }
}
