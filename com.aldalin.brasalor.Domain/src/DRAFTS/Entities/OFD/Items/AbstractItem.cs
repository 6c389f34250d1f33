namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items
{
    using System.Collections.Generic;
    using Domain.Entities;
    using Taxes;

    ///<summary>
    /// Абстрактный класс, описывающий позицию документа ОФД
    ///</summary>
    public abstract class AbstractItem : AbstractDataObject
    {
        #region свойства и дополнительные методы класса

        /// <summary>
        /// Краткое обозначение товаров за позицию - 128 символов включая пробелы
        /// </summary>     
        public virtual string Name { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        public virtual decimal Sum { get; set; }

        /// <summary>
        /// Информация о налогах
        /// </summary>
        public virtual IList<ItemTax> Taxes { get; set; }

        #endregion
    }
}
