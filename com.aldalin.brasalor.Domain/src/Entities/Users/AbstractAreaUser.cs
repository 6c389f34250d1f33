namespace com.aldalin.brasalor.Domain.Entities.Users
{
    using System;
    using System.Collections.Generic;
    using AccessRules;
    using Domain.Entities.Catalogs;
    using System.ComponentModel;
    using Domain.TypeConverters;

    ///<summary>
    /// Абстрактный класс, описывающий пользователя, ассоциирующегося с областью видимости
    ///</summary>
    public class AbstractAreaUser : AbstractUser
    {
        #region свойства и дополнительные методы класса

        /// <summary>
        /// (!)Наименование должности (В дальнейшем будет заменено на перечень ролей, связанных с данным пользователем)
        /// </summary>
        public virtual string Post { get; set; }

        /// <summary>
        /// Язык, который выбирается при входе по умолчанию в интерфейс пользователя
        /// </summary>
        /// <remarks>
        /// Поддерживаемыми языками являются "en-US" - английский и "ru-RU" - русский
        /// </remarks>
        public virtual string DefaultLanguage { get; set; }

        /// <summary>
        /// Шаблон с набором Null Прав Доступа, для которых необходимо проверить авторизацию
        /// пользователя к операциям, имена которых содержатся в NullAccessRights
        /// </summary>
        public virtual AccessRuleTemplate AccessRuleTemplate { get; set; }

        /// <summary>
        /// Контейнер ключей
        /// </summary>
        public virtual KeyContainer KeyContainer { get; set; }

        /// <summary>
        /// Роли(!) 
        /// </summary>
        [TypeConverter(typeof(UserRolesTypeConverter))]
        public virtual IList<UserRole> Roles { get; set; }

        /// <summary>
        /// Количество неправильных попыток входа
        /// </summary>
        public virtual int AuthorizationWrongTryCount { get; set; }

        /// <summary>
        /// Дата и время последней неправильной попытки входа
        /// </summary>
        public virtual DateTime AuthorizationLastWrongTryDateTime { get; set; }

        /// <summary>
        /// Дата и время, начиная с которой необходимо сменить пароль пользователя
        /// </summary>
        public virtual DateTime AuthorizationPasswordChangedDateTime { get; set; }
        #endregion
    }

    /// <summary>
    ///  Пользователь в области видимости Admin
    /// </summary>
    public class AdminAreaUser : AbstractAreaUser
    {
    }
}
