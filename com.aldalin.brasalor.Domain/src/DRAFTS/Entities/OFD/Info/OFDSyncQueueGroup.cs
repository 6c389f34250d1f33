namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info
{
    using Domain.Entities;

    /// <summary>
    /// Подгруппа в очереди синхронизации информации об ОФД с кассовым аппаратом
    /// </summary>
    public class OFDSyncQueueGroup : AbstractDataObject
    {
        #region конструкторы и мутаторы класса

        /// <summary>
        /// стандартный конструктор
        /// </summary>
        public OFDSyncQueueGroup() {}

        #endregion

        #region свойства и дополнительные методы класса
        /// <summary>
        /// Объект информации об ОФД
        /// </summary>
        public virtual OFDInfo OFDInfo { get; set; }

        /// <summary>
        /// Имя функции, выполняющей операцию
        /// </summary>
        public virtual OFDSyncQueueGroupAction OFDSyncQueueGroupAction { get; set; }

        /// <summary>
        /// Имя функции, выполняющей данную операцию
        /// </summary>
        public virtual OFDSyncQueueGroupLock OFDSyncQueueGroupLock { get; set; }

        #endregion
    }
}
