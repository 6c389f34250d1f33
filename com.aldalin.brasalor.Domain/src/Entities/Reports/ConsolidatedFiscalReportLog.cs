/*
 * Report log entry that also references a ConsolidatedFiscalReport.
 */
namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    public class ConsolidatedFiscalReportLog : ReportLog
    {
        public virtual ConsolidatedFiscalReport ConsolidatedFiscalReport { get; set; }
    }
}
