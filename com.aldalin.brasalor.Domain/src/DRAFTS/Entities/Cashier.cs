namespace com.aldalin.brasalor.Domain.DRAFTS.Entities
{
    using Domain.Entities.Clients.Structure;
    using Domain.Entities;
    using Domain.Entities.EntityContexts;
    using Domain.Entities.Catalogs;

    /// <summary>
    /// Кассир, для авторизации на кассовом аппарате
    /// </summary>
    /// <remarks>Сущность - "реплика" аналогичной из системы ОФД</remarks>
    public class Cashier : AbstractDataObject, Domain.Entities.Interfaces.IHasEntityContext
    {
        #region основные свойства класса

        /// <summary>
        /// Контекст, к которому привязана данная сущность
        /// </summary>
        public virtual EntityContext EntityContext { get; set; }

        /// <summary>
        /// Уникальный идентификатор кассира в ОФД
        /// </summary>
        public virtual long? OFDSystemId { get; set; }

        /// <summary>
        /// Имя кассира
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// GUID кассира, сгенерированный Tablet PC
        /// </summary>
        public virtual string ClientSystemGUID { get; set; }
        
        /// <summary>
        /// Кассовое место, для которого была произведена регистрация кассира
        /// </summary>
        public virtual CashDesk CashDesk { get; set; }

        /// <summary>
        /// Приватный ключ, соответствующий кассиру
        /// </summary>
        public virtual KeyContainer KeyContainer { get; set; }
        #endregion
    }
}
