using com.aldalin.brasalor.Domain.Entities.EntityContexts;

namespace com.aldalin.brasalor.Domain.Entities.Interfaces
{
    /// <summary>
    /// Интерфейс сущности, которая содержит контекст сущностей
    /// </summary>
    public interface IHasEntityContext
    {
        /// <summary>
        /// Контекст сущностей
        /// </summary>
        EntityContext EntityContext { get; set; }
    }
}
