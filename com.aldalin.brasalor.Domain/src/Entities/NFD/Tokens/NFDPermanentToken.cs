/*
 * AbstractNFDToken subtype with no members; only its type marks the token kind.
 */
namespace com.aldalin.brasalor.Domain.Entities.NFD.Tokens
{
    public class NFDPermanentToken : AbstractNFDToken
    {
    }
}
