namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    using Domain.Entities.Others;

    /// <summary>
    /// Сервисный счетчик - номер фискального отчета, проводимый по кассовому аппарату
    /// </summary>
    public class FiscalReportCounter : CounterWithKKMContext
    {
        #region конструкторы и мутаторы класса

        /// <summary>
        /// Стандартный конструктор
        /// </summary>
        public FiscalReportCounter() {}

        #endregion
    }
}
