using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Domains;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Payments;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes;
using com.aldalin.brasalor.Domain.Entities.Catalogs.FiscalItems;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes;
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;
using com.aldalin.brasalor.Domain.Entities.Others;
using System;
using System.Collections.Generic;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries
{
    /// <summary>
    /// Абстрактный класс, описывающий финансовую операцию на ККМ
    /// </summary>
    public abstract class Entry : AbstractDataObject, IAcceptable
    {
        #region основные свойства финансовой операции

        /// <summary>
        /// Фискальный документ, в рамках которого проведена фин операция
        /// </summary>
        public virtual AbstractFiscalItem FiscalItem { get; set; }

        /// <summary>
        /// Регистрационная карта ККМ, с которой проведена фин операция
        /// </summary>
        public virtual AbstractRegistrationCard KKMRegistrationCard { get; set; }

        /// <summary>
        /// Рабочая сессия, в рамках которой проводилась фин операция 
        /// </summary>
        public virtual WorkSession WorkSession { get; set; }

        /// <summary>
        /// Дата и время проведения фин операции
        /// </summary>
        public virtual DateTime OperationDateTime { get; set; }

        /// <summary>
        /// Код валюты, в которой провилась оплата операции
        /// </summary>
        public virtual Currency Currency { get; set; }

        /// <summary>
        /// Суммарная сумма фин операции
        /// </summary>
        public virtual decimal TotalAmount { get; set; }

        /// <summary>
        /// Изъятая (от покупателя) сумма
        /// </summary>
        public virtual decimal TakenAmount { get; set; }

        /// <summary>
        /// Сумма сдачи
        /// </summary>
        public virtual decimal ChangeAmount { get; set; }

        /// <summary>
        /// Скидка/Наценка по документу
        /// </summary>
        public virtual AbstractModifier Modifier { get; set; }

        /// <summary>
        /// Оплаты
        /// </summary>
        public virtual IList<AbstractPayment> Payments { get; set; }

        /// <summary>
        /// Налоги по позиции
        /// </summary>
        public virtual IList<EntryTax> Taxes { get; set; }

        /// <summary>
        /// Позиции операции списка товаров
        /// </summary>
        public virtual IList<Commodity> Items { get; set; }

        /// <summary>
        /// ОФД Фискальная область в которой проведена операция
        /// </summary>
        public virtual AbstractDomain Domain { get; set; }

        /// <summary>
        /// Флаг, отражающий факт доступности принтера в момент записи 
        /// фичи в память ККМ (если фича не сохранилась в памяти, идет печать чека)
        /// </summary>
        public virtual bool IsPrinterAvailable { get; set; }

        /// <summary>
        /// Номер документа, сформированный в момент регистрации фичи в ККМ
        /// </summary>
        public virtual string DocumentNumber { get; set; }

        /// <summary>
        /// Уникальный в рамках смены номер финансовой операции
        /// </summary>
        public virtual string NumberInWorkSession { get; set; }

        /// <summary>
        /// Флаги или дополнительные атрибуты финансовой операции
        /// </summary>
        /// <remarks>
        /// Атрибуты хранятся в виде кодов, разделенных с помощью ", ".
        /// Например EXCHANGE - обозначает, что фин операция направлена на обмен средствами в ККМ
        /// </remarks>
        public virtual string Attributes
        {
            // The string form is derived on every read from the attribute container, so it is
            // never stored separately; codes are joined by the helper's ToString over each
            // attribute's Code.
            get { return attributeContainer.GetStringRepresentation(); }
            // Assigning replaces every attribute: parsing splits on ", " and rebuilds the set, and
            // a code that matches no known attribute is dropped without an error.
            set { attributeContainer.ParseStringRepresentation(value); }
        }

        /// <summary>
        /// флаг, отражающий, была ли документ сторнирован (отменен)
        /// </summary>
        public virtual bool IsReversed { get; set; }

        /// <summary>
        /// IsAccepted is the member that IAcceptable requires; nothing in this class sets it.
        /// </summary>
        public virtual bool IsAccepted { get; set; }

        /// <summary>
        /// Рабочее место ККМ в котором проведена финансовая операция
        /// </summary>
        public virtual CashierWindow CashierWindow { get; set; }

        /// <summary>
        /// Кассир, проведший финансовую операцию
        /// </summary>
        public virtual Cashier Cashier { get; set; }

        /// <summary>
        /// Контрольная сумма документа
        /// </summary>
        /// <remarks>Для проверки контрольной суммы ККМ формирует 4 байта, описывающие ЧЕК (сумма в копейках)</remarks>
        public virtual long CheckSum { get; set; }

        #endregion

        #region основные методы

        /// <summary>
        /// Сумма, влияющая на внесение/изъятие из кассы
        /// </summary>
        public abstract decimal AffectingAmount { get; }

        /// <summary>
        /// Установка атрибутов
        /// </summary>
        /// <param name="attributes">Атрибуты</param>
        /// <returns>Метод ничего не возвращает</returns>
        public virtual void SetAttributes(params EntryAttributeBase[] attributes)
        {
            // Discards the current attributes before adding the given ones, so SetAttributes()
            // with no arguments leaves the operation with none.
            attributeContainer.SetAttributes(attributes);
        }


        /// <summary>
        /// Установить дополнительные атрибуты
        /// </summary>
        /// <param name="attributes">Атрибуты помимо установленных</param>
        /// <returns>Метод не возвращает ничего</returns>
        public virtual void AddAttributes(params EntryAttributeBase[] attributes)
        {
            // Keeps the existing attributes, adds the given ones and skips nulls; an attribute
            // already present is added a second time.
            attributeContainer.AddAttributes(attributes);
        }

        /// <summary>
        /// Показать установленные атрибуты
        /// </summary>
        /// <returns>Список установленных атрибутов</returns>
        public virtual List<EntryAttributeBase> GetAttributes()
        {
            // This returns the live list, not a copy, so changes to it alter the operation's
            // attributes and its Attributes string.
            return attributeContainer.AttributeCollection;
        }

        /// <summary>
        /// Проверка акрибутов, установленных для финанс операции 
        /// на совпадение с атрибутами, переданными как параметры
        /// </summary>
        /// <param name="attributes">Атрибуты для проверки</param>
        /// <returns>Флаг, показывающий, есть ли все атрибуты в финанс операции</returns>
        public virtual bool HasAttributes(params EntryAttributeBase[] attributes)
        {
            // True only if every given attribute is present, so an empty argument list always
            // gives true.
            return attributeContainer.HasAttributes(attributes);
        }
        /// <summary>
        /// Created with the object, so the attribute members work even before Attributes is
        /// assigned.
        /// </summary>
        private AttributeContainer attributeContainer = new AttributeContainer();

        #endregion

        #region реализация нетипичных методов 
               
        /// <summary>
        /// тип операции, для которой даннаая операция может быть отменена (сторнирована)
        /// </summary>
        public abstract Type ReversingEntryType { get; }


        #endregion
    }
}
