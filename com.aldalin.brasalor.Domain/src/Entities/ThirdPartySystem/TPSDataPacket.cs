namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    using System;

    /// <summary>
    /// Пакет данных, который исходит от/идет в сторону ThirdPartyClient (Sitting)
    /// </summary>
    public class TPSDataPacket : AbstractDataObject
    {
        #region конструкторы и мутаторы класса

        /// <summary>
        /// Стандартный конструктор
        /// </summary>
        public TPSDataPacket() {}

        #endregion

        #region свойства и дополнительные методы класса

        /// <summary>
        /// Интерфейс, с которым связан данный пакет данных
        /// </summary>
        public virtual TPSInterfaceInstance TPSInterfaceInstance { get; set; }

        /// <summary>
        /// Уникальный идентификатор пакета данных
        /// </summary>
        public virtual Guid Guid { get; set; }
        
        /// <summary>
        /// Данные, которые должны быть направлены в сторонюю систему по данному интерфейсу
        /// </summary>
        public virtual byte[] Content { get; set; }

        /// <summary>
        /// Признак, отражающий, был ли обработан данный пакет данных ThirdPartyClient
        /// </summary>
        public virtual bool Confirmed { get; set; }

        #endregion
    }
}
