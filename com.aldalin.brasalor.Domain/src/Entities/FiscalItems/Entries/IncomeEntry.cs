namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries
{
    using System;

    ///<summary>
    /// Класс Операции прихода
    ///</summary>
    public class IncomeEntry : Entry
    {
        #region конструкторы и мутаторы класса

        /// <summary>
        /// Стандартный конструктор
        /// </summary>
        public IncomeEntry() {}

        #endregion

        #region свойства и дополнительные методы

        /// <summary>
        /// Сумма операции
        /// </summary>
        public override decimal AffectingAmount
        {
            // A receipt adds its whole TotalAmount to the cash balance, with no reduction for
            // change.
            get { return TotalAmount; }
        }

        /// <summary>
        /// Тип сторнирующей операции
        /// </summary>
        public override Type ReversingEntryType
        {
            // A receipt is reversed by an outgoing operation.
            get { return typeof(OutgoingEntry); }
        }

        #endregion
    }
}
