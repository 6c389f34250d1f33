using System;

using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    /// <summary>
    /// Интерфейс для операций, требующих ввода данных оператора (приемка подписи оператора и т.п.)
    /// </summary>
    public interface IAcceptable
    {
        #region Свойства

        /// <summary>
        /// ID
        /// </summary>
        Int32 Id { get; set; }

        /// <summary>
        /// Принята ли подпись оператора
        /// </summary>
        Boolean IsAccepted { get; set; }

        /// <summary>
        /// Окно кассира
        /// </summary>
        CashierWindow CashierWindow { get; set; }

        /// <summary>
        /// Кассир
        /// </summary>
        Cashier Cashier { get; set; }

        #endregion
    }
}
