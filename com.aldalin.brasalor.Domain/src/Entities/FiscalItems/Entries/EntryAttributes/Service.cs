/*
 * Entry attribute that passes two fixed strings, SERVICE and a Russian label, to the
 * EntryAttributeBase constructor.
 */
namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes
{
    public class Service : EntryAttributeBase
    {
        public Service()
            : base( "SERVICE", "служебный" )
        {
        }
    }
}
