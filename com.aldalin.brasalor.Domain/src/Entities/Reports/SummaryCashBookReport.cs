/*
 * A ReportFile subtype tied to one TaxPayer through a plain virtual property that starts null.
 */
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    public class SummaryCashBookReport : ReportFile
    {
        private TaxPayer taxPayer;

        public virtual TaxPayer TaxPayer { get => taxPayer; set => taxPayer = value; }
    }
}
