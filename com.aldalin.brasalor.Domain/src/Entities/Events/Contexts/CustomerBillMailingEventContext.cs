namespace com.aldalin.brasalor.Domain.Entities.Events.Contexts
{
    /// <summary>
    /// Контекст для отправки выставленного счёта на почту дебитору
    /// </summary>
    public class CustomerBillMailingEventContext
    {
        /// <summary>
        /// Id в таблице Fcsm_FiscalItem
        /// </summary>
        public int FiscalItemId { get; set; }
    }
}
