using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces
{
    /// <summary>
    /// Аблстрактный клас для сушествующего интерфейса со сторонней системой.
    /// Описывает cлог, отвечающий за взаимодействие нашей с системы с интресующей нас сторонней
    /// Экземпляр класса DRAFT
    /// </summary>
    public abstract class TPSAbstractInterface : AbstractDataObject, IEnableable
    {

        #region реализация основных методов и свойств класса

        /// <summary>
        /// Полное имя типа класса экземпляра интерфейса для загрузки его в рабочий домен
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// Сторонняя система, с которой работает данный интерфейс
        /// </summary>
        public virtual TPS TPS { get; set; }

        /// <summary>
        /// Код, по которому можно ссылаться на данный интерфейс
        /// </summary>
        public virtual string Code { get; set; }

        /// <summary>
        /// Имя интерфейса для отображения в виджетах
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Описание интерфейса для отображения в виджетах
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// Логический атрибут, влияющий на возможность использования интерфейса
        /// </summary>
        public virtual bool Enabled { get; set; }

        /// <summary>
        /// Ключ к сваойствам, связанным с авторизацие AUTHORIZETION
        /// </summary>
        public virtual TPSCredential TPSCredential { get; set; }

        #endregion
    }
}
