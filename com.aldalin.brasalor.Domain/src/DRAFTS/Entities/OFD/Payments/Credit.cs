/*
 * Payment subtype that adds no members to AbstractPayment.
 */
namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Payments
{
    public class Credit : AbstractPayment
    {

    }
}
