/*
 * Subtype of OperationAccumulation that declares no members of its own.
 */
namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports.ZReport.Accumulations
{
    public class IncomeAccumulation : OperationAccumulation
    {
    }
}
