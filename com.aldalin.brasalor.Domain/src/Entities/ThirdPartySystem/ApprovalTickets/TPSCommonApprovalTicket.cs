/*
 * Subtype of TPSAbstractApprovalTicket that declares no members of its own.
 */
namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.ApprovalTickets
{
    public class TPSCommonApprovalTicket : TPSAbstractApprovalTicket
    {
    }
}
