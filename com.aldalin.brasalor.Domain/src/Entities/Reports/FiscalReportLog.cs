/*
 * A ReportLog that additionally carries a single FiscalReport reference, which is null until set.
 */
namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    public class FiscalReportLog : ReportLog
    {
        private FiscalReport fiscalReport;

        public virtual FiscalReport FiscalReport { get => fiscalReport; set => fiscalReport = value; }
    }
}
