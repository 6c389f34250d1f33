/*
 * An OperationAccumulation subtype that adds no members of its own.
 */
namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports.ZReport.Accumulations
{
    public class ReversingOutgoingAccumulation : OperationAccumulation
    {
    }
}
