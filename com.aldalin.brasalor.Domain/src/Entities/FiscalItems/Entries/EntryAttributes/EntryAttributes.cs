namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes
{
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// Список атрибутов фиансовых документов
    /// </summary>
    public static class EntryAttributes
    {
        /// <summary>
        /// Класс обслуживающий обслуживающих запросов, например: в ОФД выгружаются только Z-Reports, у которых количество, соержищих в себе обслуживающих Entry - равно 0 
        /// </summary>
        public static Service Service = new Service();
        /// <summary>
        /// Класс, используемый для операции ОБМЕНА ВАЛЮТ
        /// </summary>
        public static Exchange Exchange = new Exchange();
        /// <summary>
        /// Класс для отмены/сторнирования  
        /// </summary>
        public static Reversing Reversing = new Reversing();

        /// <summary>
        /// Метод, позволяющий получить атрибут по его коду
        /// </summary>
        /// <param name="code">код атрибута</param>
        /// <returns></returns>
        public static EntryAttributeBase GetByCode(string code)
        {
            // Code matching is exact and case-sensitive. An unknown or null code gives null, and
            // SingleOrDefault throws if two registered attributes share a code.
            return Values.SingleOrDefault(x => x.Code.Equals(code));
        }

        /// <summary>
        /// This field has to stay below Service, Exchange and Reversing: static fields are
        /// initialized in textual order, and if it moved above them the list would hold three
        /// nulls.
        /// </summary>
        private static readonly List<EntryAttributeBase> Values = new List<EntryAttributeBase>
        {
            Service,
            Exchange,
            Reversing
        };

        /// <summary>
        /// Не существует. Используется для констант
        /// </summary>
        public static Reversing None = null;       
    }
}
