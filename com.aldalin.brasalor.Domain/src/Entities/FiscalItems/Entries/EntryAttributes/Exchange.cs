namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes
{
    /// <summary>
    /// Класс, используемый для операции ОБМЕНА ВАЛЮТ
    /// </summary>
    public class Exchange : EntryAttributeBase
    {
        /// <summary>
        /// Конструктор. Определяет имя и код класса
        /// </summary>
        public Exchange()
            : base("EXCHANGE", "обмен валют")
        {
        }
    }
}
