using System;

using com.aldalin.brasalor.Domain.Entities.EntityContexts;

namespace com.aldalin.brasalor.Domain.Entities.Interfaces
{
    /// <summary>
    /// Интерфейс для сущностей, которые могут быть включены/отключены
    /// </summary>
    public interface IEnableable
    {
        /// <summary>
        /// Включен/отключен
        /// </summary>
        Boolean Enabled { get; set; }
    }
}
