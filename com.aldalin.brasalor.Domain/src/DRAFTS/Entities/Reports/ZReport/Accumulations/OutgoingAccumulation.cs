/*
 * Subtype of OperationAccumulation that declares no members of its own.
 */
using System.Xml.Schema;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports.ZReport.Accumulations
{
  public class OutgoingAccumulation : OperationAccumulation
  {
  }
}
