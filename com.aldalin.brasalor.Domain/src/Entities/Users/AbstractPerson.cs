namespace com.aldalin.brasalor.Domain.Entities.Users
{

    ///<summary>
    /// Абстрактный класс, описывающий физическое лицо, ассоциированное с пользователем или кассиром
    ///</summary>
    public abstract class AbstractPerson : AbstractDataObject
    {
        #region свойства и дополнительные методы класса

        /// <summary>
        /// Имя 
        /// </summary>
        public virtual string FirstName { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        public virtual string LastName { get; set; }

        /// <summary>
        /// отчество
        /// </summary>
        public virtual string MiddleName { get; set; }

        /// <summary>
        /// контактная информация
        /// </summary>
        public virtual string ContactInformation { get; set; }


        #endregion
    }
}
