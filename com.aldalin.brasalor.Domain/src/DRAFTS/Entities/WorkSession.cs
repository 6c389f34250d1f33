using System;
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities
{
    /// <summary>
    /// Work shift of one KKM registration card. Serializable, so AbstractRegistrationCard must be
    /// serializable too.
    /// </summary>
    [Serializable]
    public class WorkSession : AbstractDataObject
    {
        /// <summary>
        /// Регистрационная карта ККМ
        /// </summary>
        private AbstractRegistrationCard kkmRegistrationCard;
        /// <summary>
        /// Номер Смены
        /// </summary>
        private int number;
        /// <summary>
        /// Дата и время открытия Смены
        /// </summary>
        private DateTime openingDateTime;
        /// <summary>
        /// Дата и время закрытия Смены
        /// </summary>
        private DateTime? closureDateTime;
        /// <summary>
        /// Дата и время запроса на закрытие смены
        /// </summary>
        private DateTime? requestForClosingDateTime;
        /// <summary>
        /// Номер первого документа Смены
        /// </summary>
        private int firstDocumentNumber;

        /// <summary>
        /// Регистрационная карта ККМ
        /// </summary>
        public virtual AbstractRegistrationCard KKMRegistrationCard { get { return this.kkmRegistrationCard; } set { this.kkmRegistrationCard = value; } }
        /// <summary>
        /// Номер Смены
        /// </summary>
        public virtual int Number { get { return this.number; } set { this.number = value; } }
        /// <summary>
        /// Дата и время открытия Смены
        /// </summary>
        public virtual DateTime OpeningDateTime { get { return this.openingDateTime; } set { this.openingDateTime = value; } }
        /// <summary>
        /// Дата и время закрытия Смены
        /// </summary>
        public virtual DateTime? ClosureDateTime { get { return this.closureDateTime; } set { this.closureDateTime = value; } }

        /// <summary>
        /// Time closure was requested. Setting it does not close the shift. IsClosed and IsOpen
        /// look only at ClosureDateTime, so with a request time and no closure time the shift still
        /// counts as open.
        /// </summary>
        public virtual DateTime? RequestForClosingDateTime { get { return this.requestForClosingDateTime; } set { this.requestForClosingDateTime = value; } }

        /// <summary>
        /// Номер первого документа Смены
        /// </summary>
        public virtual int FirstDocumentNumber { get { return this.firstDocumentNumber; } set { this.firstDocumentNumber = value; } }
        /// <summary>
        /// Флаг того, что Смена закрыта
        /// </summary>
        public virtual bool IsClosed { get { return this.ClosureDateTime.HasValue; } }
        /// <summary>
        /// Флаг того, что Смена открыта
        /// </summary>
        public virtual bool IsOpen { get { return !this.IsClosed; } }
    }
}
