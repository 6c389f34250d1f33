/*
 * Defines an entity context subclass that only sets its description in the constructor.
 */
namespace com.aldalin.brasalor.Domain.Entities.EntityContexts
{
    public class ConsumerAreaContext : EntityContext
    {
        public ConsumerAreaContext()
        {
            Description = "Контекст сущностей РМП";

        }
    }
}
