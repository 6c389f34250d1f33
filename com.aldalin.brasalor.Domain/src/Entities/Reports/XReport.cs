using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    /// <summary>
    ///     Содержит сведения о X-отчете, который был сформирован КСА
    /// </summary>
    public class XReport : PeriodReport
    {
        /// <summary>
        /// Shift the X-report was taken in.
        /// </summary>
        private WorkSession workSession;
        
        /// <summary>
        /// Cashier and window that the X-report was taken for. Both can be null until set.
        /// </summary>
        private Cashier cashier;
        
        private CashierWindow cashierWindow;

        /// <summary>
        ///     Gets or sets a reference to the work session
        /// </summary>
        public virtual WorkSession WorkSession
        {
            get { return workSession; }
            set { workSession = value; }
        }

        public virtual Cashier Cashier
        {
            get { return cashier; }
            set { cashier = value; }
        }
        
        public virtual CashierWindow CashierWindow
        {
            get { return cashierWindow; }
            set { cashierWindow = value; }
        }
    }
}
