/*
 * Subtype of TPSAbstractInterface that declares no members of its own.
 */
namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces
{
    public class TPSOperationDetailsInterface : TPSAbstractInterface
    {
    }
}
