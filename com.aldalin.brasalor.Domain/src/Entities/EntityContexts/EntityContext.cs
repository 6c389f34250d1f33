
namespace com.aldalin.brasalor.Domain.Entities.EntityContexts
{
    using Users;
    using Clients.Structure;

    /// <summary>
    /// Абстрактный базовый класс для контекстов (измерений), которые могут
    /// быть прикреплены к основным сущностям
    /// </summary>
    public abstract class EntityContext : AbstractDataObject
    {
        #region свойства и дополнительные методы класса

        /// <summary>
        /// Текстовое описание контекста(например,"РМС моего магазина")
        /// </summary>
        public virtual string Description { get; set; }

        #endregion
    }
}
