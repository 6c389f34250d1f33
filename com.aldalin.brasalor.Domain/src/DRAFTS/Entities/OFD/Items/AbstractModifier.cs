/*
 * Abstract subtype of AbstractItem that adds no members of its own.
 */
namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items
{
	public abstract class AbstractModifier : AbstractItem
	{
	}
}
