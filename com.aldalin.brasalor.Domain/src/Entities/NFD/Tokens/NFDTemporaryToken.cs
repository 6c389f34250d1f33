/*
 * Subtype of AbstractNFDToken that declares no members of its own.
 */
namespace com.aldalin.brasalor.Domain.Entities.NFD.Tokens
{
    public class NFDTemporaryToken : AbstractNFDToken
    {
    }
}
