namespace com.aldalin.brasalor.Domain.Entities.EntityContexts
{
    /// <summary>
    /// Контекст сущностей админ. области
    /// </summary>
    public class AdminAreaContext : EntityContext
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public AdminAreaContext()
            : base()
        {
            // Fixed description set on every construction; after base() so it overrides whatever
            // the base constructor assigns.
            Description = "Контекст сущностей РМАС";
        }
    }
}
