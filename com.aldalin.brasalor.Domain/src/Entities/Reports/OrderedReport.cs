using System;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    /// <summary>
    ///     Описывает любой отчет, имеющий порядковый номер
    /// </summary>
    [Serializable]
    public class OrderedReport : ReportBase
    {
        /// <summary>
        /// Holds 0 until it is assigned. Nothing here keeps numbers unique or in sequence.
        /// </summary>
        private int number;

        /// <summary>
        ///     Gets or sets the number of the counter
        /// </summary>
        public virtual int Number
        {
            get { return number; }
            set { number = value; }
        }
    }
}
