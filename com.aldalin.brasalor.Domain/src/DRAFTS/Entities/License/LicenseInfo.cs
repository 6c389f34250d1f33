/*
 * Plain container for license details: identifier, issuer, generation and expiration dates, and
 * limits on clients and KKM. Each value is exposed through a non-virtual get/set property that
 * stores it unchanged. No setter validates or links values, so each count and its unlimited flag
 * are kept independently and interpreting them is left to callers.
 */
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.License
{
    /// <summary>
    /// Информация о лицензии
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// GUID лицензии
        /// </summary>
        private String licenseGuid;

        /// <summary>
        /// Кем выдана
        /// </summary>
        private String owner;

        private DateTime generationDate;

        /// <summary>
        /// Nullable, unlike GenerationDate, so the info can carry no expiration date; IsUnlimited
        /// is a separate flag and is not derived from this value.
        /// </summary>
        private DateTime? expirationDate;

        private Boolean isUnlimited;

        /// <summary>
        /// Independent of IsUnlimitedClientCount: setting that flag leaves this number unchanged.
        /// </summary>
        private Int32 clientCount;

        private Boolean isUnlimitedClientCount;

        /// <summary>
        /// Paired with IsUnlimitedKKMCount the same way, with no link between the two fields.
        /// </summary>
        private Int32 kkmCount;

        private Boolean isUnlimitedKKMCount;

        private String additionalInfo;




        public String LicenseGuid
        {
            get { return licenseGuid; }
            set { licenseGuid = value; }
        }


        public String Owner
        {
            get { return owner; }
            set { owner = value; }
        }


        public DateTime GenerationDate
        {
            get { return generationDate; }
            set { generationDate = value; }
        }


        public DateTime? ExpirationDate
        {
            get { return expirationDate; }
            set { expirationDate = value; }
        }


        public Boolean IsUnlimited
        {
            get { return isUnlimited; }
            set { isUnlimited = value; }
        }


        public Int32 ClientCount
        {
            get { return clientCount; }
            set { clientCount = value; }
        }


        public Boolean IsUnlimitedClientCount
        {
            get { return isUnlimitedClientCount; }
            set { isUnlimitedClientCount = value; }
        }


        public Int32 KKMCount
        {
            get { return kkmCount; }
            set { kkmCount = value; }
        }


        public Boolean IsUnlimitedKKMCount
        {
            get { return isUnlimitedKKMCount; }
            set { isUnlimitedKKMCount = value; }
        }


        public String AdditionalInfo
        {
            get { return additionalInfo; }
            set { additionalInfo = value; }
        }
    }
}
