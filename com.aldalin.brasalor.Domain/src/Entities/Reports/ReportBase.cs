using System;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    /// <summary>
    ///     Описывает любой "квази-документ", который был сформирован различными компонентами системы
    /// </summary>
    [Serializable]
    public abstract class ReportBase : AbstractDataObject
    {
        /// <summary>
        /// Holds DateTime.MinValue until it is set.
        /// </summary>
        private DateTime creationDateTime;
        
        /// <summary>
        /// The report body as raw bytes. The array is stored and returned by reference, without
        /// copying.
        /// </summary>
        private byte[] reportData;

        /// <summary>
        ///     Gets or sets the date and time when this report has been created
        /// </summary>
        public virtual DateTime CreationDateTime
        {
            get { return creationDateTime; }
            set { creationDateTime = value; }
        }

        /// <summary>
        ///     Gets or sets byte representation of the report data
        /// </summary>
        public virtual byte[] ReportData
        {
            get
            {
                return reportData;
            }
            set
            {
                reportData = value;
            }
        }
    }
}
