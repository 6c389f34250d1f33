/*
 * Subtype of ServiceAccumulation that declares no members of its own.
 */
namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports.ZReport.Accumulations
{
    public class ServiceIncomeAccumulation : ServiceAccumulation
    {
    }
}
