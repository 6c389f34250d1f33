/*
 * Report file that extends ReportFile with a TaxPayer reference, which is kept in a plain backing
 * field and may be set to null.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    public class ConsolidatedCashBookReport : ReportFile
    {
        private TaxPayer taxPayer;
        
        public virtual TaxPayer TaxPayer
        {
            get { return taxPayer; }
            set { taxPayer = value; }
        }
    }
}
