namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Payments
{
    ///<summary>
    /// Оплата за товар наличными
    ///</summary>
    public class Cash : AbstractPayment
    {
        #region конструкторы и мутаторы класса

        /// <summary>
        /// Стандартный конструктор
        /// </summary>
        public Cash()
        {
        }

        #endregion
    }
}
