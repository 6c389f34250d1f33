/*
 * Entity context whose constructor presets Description to a fixed Russian label for this context.
 */
using com.aldalin.brasalor.Domain.Entities.Reports;

namespace com.aldalin.brasalor.Domain.Entities.EntityContexts
{
    public class TaxationAreaContext: EntityContext
    {
        public TaxationAreaContext()
        {
            Description = "Контекст сущностей РМНИ";
        }
    }
}
