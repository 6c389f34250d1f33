namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes
{
    using com.aldalin.brasalor.Commons.Helpers.Objects;

    /// <summary>
    /// Базовый класс для создания атрибутов финанс операций
    /// </summary>
    public abstract class EntryAttributeBase
    {
        /// <summary>
        /// Код атрибута для сохранения в БД
        /// </summary>
        public string Code { get; private set; }
        /// <summary>
        /// Имя атрибута для отображения в отчетах
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Конструктор. Определяет
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        protected EntryAttributeBase(string code, string name)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// Переопределенный метод Equals, для сравнения объекта типа AttributeBase с другм объектом
        /// </summary>
        /// <param name="obj">Объект, с экземпляром поторого будем сваривать</param>
        /// <returns>Логический результат, равенства объекта</returns>
        public override bool Equals(object obj)
        {
            // Another attribute is compared by code; any other object goes to Code.Equals, so an
            // attribute equals a plain string holding its code. A null obj goes to the extension
            // method here, and a null Code throws in the fallback.
            if (obj.IsInstanceOf(typeof(EntryAttributeBase)))
                return Equals((EntryAttributeBase)obj);
            return Code.Equals(obj);
        }

        /// <summary>
        /// Переопределенный метод Equals, для сравнения объекта типа AttributeBase с другм объектом
        /// </summary>
        /// <param name="other">Объект типа AttributeBase, с экземпляром поторого будем сваривать</param>
        /// <returns>Логический результат, равенства объекта</returns>
        public bool Equals(EntryAttributeBase other)
        {
            // Two different instances with the same Code are equal, which is what lets the shared
            // instances and attributes parsed from codes match each other.
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.Code, Code);
        }

        /// <summary>
        /// Хэш-код объекта AttributeBase
        /// </summary>
        /// <returns>тип integer</returns>
        public override int GetHashCode()
        {
            // The hash uses Code alone, to agree with Equals; a null Code hashes to 0.
            return Code != null ? Code.GetHashCode() : 0;
        }
    }
}
