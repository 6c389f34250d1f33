using System;
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.Users
{

    ///<summary>
    /// Абстрактный класс, описывающий пользователя для входа в систему
    ///</summary>
    public class AbstractUser : AbstractPerson, IEnableable
    {
        #region свойства и дополнительные методы класса

        /// <summary>
        /// Логин
        /// </summary>
        public virtual string Login { get; set; }

        /// <summary>
        /// Хэш пароля
        /// </summary>
        public virtual string PasswordHash { get; set; }

        /// <summary>
        /// "статус учетной записи" учитывается при входе в систему. Если учетная запись неактивна, пользователь не может войти в систему
        /// </summary>
        public virtual bool Enabled { get; set; }

        /// <summary>
        /// Дата и время создания учетной записи
        /// </summary>
        public virtual DateTime CreationDateTime { get; set; }

        #endregion
    }
}
