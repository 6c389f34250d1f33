/*
 * Holds a license as stored data: the raw license file bytes, its current status and an optional
 * expiration date. Each value sits in a private field behind a virtual get/set property that does
 * no checking.
 */
using System;

using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.License
{
    /// <summary>
    /// Сущность для лицензии
    /// </summary>
    public class LicenseEntity : AbstractDataObject
    {
        private Byte[] fileData;

        private LicenseStatus status;

        /// <summary>
        /// Nullable, so a license can be stored with no expiration date at all.
        /// </summary>
        private DateTime? expirationDate;




        public virtual Byte[] FileData
        {
            get { return fileData; }
            set { fileData = value; }
        }

        public virtual LicenseStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public virtual DateTime? ExpirationDate
        {
            get { return expirationDate; }
            set { expirationDate = value; }
        }
    }
}
