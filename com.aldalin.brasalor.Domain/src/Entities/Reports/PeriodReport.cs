using System;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    /// <summary>
    ///     Описывает любой отчет, имеющий период
    /// </summary>
    [Serializable]
    public class PeriodReport : OrderedReport
    {
        /// <summary>
        /// The setters do not check the order of the bounds. Callers must keep PeriodStart no later
        /// than PeriodEnd.
        /// </summary>
        private DateTime periodStart;
        
        private DateTime periodEnd;
        
        /// <summary>
        /// Currency the report figures are in, matching the currency of a BalanceCounter. It can be
        /// null if unset.
        /// </summary>
        private Currency currency;

        /// <summary>
        ///     Gets or sets the start date and time of the report period
        /// </summary>
        public virtual DateTime PeriodStart
        {
            get { return periodStart; }
            set { periodStart = value; }
        }

        /// <summary>
        ///     Gets or sets the end date and time of the report period
        /// </summary>
        public virtual DateTime PeriodEnd
        {
            get { return periodEnd; }
            set { periodEnd = value; }
        }
        
        /// <summary>
        ///     Get/Set currency value for the balance counter
        /// </summary>
        public virtual Currency Currency
        {
            get { return currency; }
            set { currency = value; }
        }
    }
}
