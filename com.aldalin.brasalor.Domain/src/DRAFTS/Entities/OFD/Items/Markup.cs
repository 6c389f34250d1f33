/*
 * Concrete AbstractModifier subtype with no members; only its type distinguishes it.
 */
namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items
{
	public class Markup : AbstractModifier
	{
	}
}
