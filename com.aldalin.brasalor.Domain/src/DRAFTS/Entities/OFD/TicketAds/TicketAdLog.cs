/*
 * Records one entry of ticket text for a KKM: the request and text types as strings, the text
 * itself, a numeric version and when it was registered. All properties are virtual and store
 * values unchanged, with no validation.
 */
using System;

using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.KKMs;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.TicketAds
{
    /// <summary>
    /// Лог текстов на чеках
    /// </summary>
    public class TicketAdLog : AbstractDataObject
    {
        /// <summary>
        /// ККМ
        /// </summary>
        private KKM kkm;

        private String requestType;

        private String adType;

        private String adText;

        /// <summary>
        /// 64-bit version number of the text; nothing in this class compares or increments it.
        /// </summary>
        private Int64 adVersion;

        /// <summary>
        /// Non-nullable, so an entry that is never set holds DateTime's default value rather than
        /// null.
        /// </summary>
        private DateTime registrationDateTime;




        public virtual KKM KKM
        {
            get { return kkm; }
            set { kkm = value; }
        }

        public virtual String RequestType
        {
            get { return requestType; }
            set { requestType = value; }
        }

        public virtual String AdType
        {
            get { return adType; }
            set { adType = value; }
        }

        public virtual String AdText
        {
            get { return adText; }
            set { adText = value; }
        }

        public virtual Int64 AdVersion
        {
            get { return adVersion; }
            set { adVersion = value; }
        }

        public virtual DateTime RegistrationDateTime
        {
            get { return registrationDateTime; }
            set { registrationDateTime = value; }
        }

    }
}
