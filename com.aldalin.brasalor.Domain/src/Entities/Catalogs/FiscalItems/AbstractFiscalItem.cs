using System;
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems.Parts;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Domains;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries;
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;

namespace com.aldalin.brasalor.Domain.Entities.Catalogs.FiscalItems
{
    /// <summary>
    ///     Содержит информацию о фискальном документе
    /// </summary>
    public abstract class AbstractFiscalItem : AbstractDataObject, IAcceptable, IFiscalItemOFDPart, IOFDSynchronizable
    {
        #region Ссылки на объекты

        /// <summary>
        /// Registration card the document was issued under. It is kept per document, so it is not
        /// looked up through the register at read time.
        /// </summary>
        private AbstractRegistrationCard kkmRegistrationCard;
        
        /// <summary>
        /// Work session (shift) during which the document was formed.
        /// </summary>
        private WorkSession workSession;
        
        private AbstractDomain domain;
        
        private CashierWindow cashierWindow;
        
        private Cashier cashier;
        
        #endregion
        
        #region Простые свойства
        
        /// <summary>
        /// DateTime fields that are never set hold DateTime.MinValue, not null. Treat that value as
        /// "not set".
        /// </summary>
        private DateTime operationDateTime;
        
        private string documentNumber;
        
        private string ofdDocumentNumber;
        
        /// <summary>
        /// The array is stored and returned by reference. A caller that changes it changes this
        /// document's QR data too.
        /// </summary>
        private byte[] qrCode;
        
        private string numberInWorkSession;
        
        private string billContent;
        
        private string billMetaData;
        
        private string clientSystemGuid;
        
        private string fiscalisationSystemGuid;
        
        /// <summary>
        /// This field is not nullable. A document that the OFD has not registered yet still reports
        /// DateTime.MinValue here.
        /// </summary>
        private DateTime registrationDateTime;
        
        private string tag;
        
        /// <summary>
        /// The accepted, reversed, printer, offline and synchronised flags all start as false on a
        /// new document.
        /// </summary>
        private bool isAccepted;
        
        private bool isReversed;
        
        private bool isPrinterAvailable;
        
        /// <summary>
        /// Kept apart from isSynchronizedWithOFD, so an offline-registered document can still be
        /// marked as not yet synchronised.
        /// </summary>
        private bool isRegisteredInOFDOffline;
        
        private bool isSynchronizedWithOFD;
        
        private string customerEmail;
        
        private string customerPhone;
        
        #endregion
        
        #region Коллекции
        
        /// <summary>
        /// Ledger entries tied to this document. The constructor gives it an empty list, so
        /// AddEntries works on a fresh instance.
        /// </summary>
        private IList<Entry> entries;
        
        #endregion

        #region Соответствующие поля - ссылки на объекты

        /// <summary>
        ///     Получает или задает ККМ
        /// </summary>
        public virtual AbstractRegistrationCard KKMRegistrationCard
        {
            get { return kkmRegistrationCard; }
            set { kkmRegistrationCard = value; }
        }

        /// <summary>
        ///     Получает или задает сессию
        /// </summary>
        public virtual WorkSession WorkSession
        {
            get { return workSession; }
            set { workSession = value; }
        }

        /// <summary>
        ///     Получает или задает поле
        /// </summary>
        public virtual AbstractDomain Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        #endregion
        
        #region Соответствующие простые поля

        /// <summary>
        ///     Получает или задает дату и время формирования ФД
        /// </summary>
        public virtual DateTime OperationDateTime
        {
            get { return operationDateTime; }
            set { operationDateTime = value; }
        }

        /// <summary>
        ///     Получает или задает номер документа
        /// </summary>
        public virtual string DocumentNumber
        {
            get { return documentNumber; }
            set { documentNumber = value; }
        }

        /// <summary>
        ///     Получает или задает номер документа в ОФД
        /// </summary>
        public virtual string OFDDocumentNumber
        {
            get { return ofdDocumentNumber; }
            set { ofdDocumentNumber = value; }
        }

        /// <summary>
        ///     Получает или задает данные QR-кода
        /// </summary>
        public virtual byte[] QRCode
        {
            get { return qrCode; }
            set { qrCode = value; }
        }

        /// <summary>
        ///     Получает или задает номер документа на сессии
        /// </summary>
        public virtual string NumberInWorkSession
        {
            get { return numberInWorkSession; }
            set { numberInWorkSession = value; }
        }

        /// <summary>
        ///     Получает или задает содержимое документа
        /// </summary>
        public virtual string BillContent
        {
            get { return billContent; }
            set { billContent = value; }
        }

        /// <summary>
        ///     Получает или задает метаданные документа
        /// </summary>
        public virtual string BillMetaData
        {
            get { return billMetaData; }
            set { billMetaData = value; }
        }

        /// <summary>
        ///     Получает или задает GuID чека со стороны СА
        /// </summary>
        public virtual string ClientSystemGUID
        {
            get { return clientSystemGuid; }
            set { clientSystemGuid = value; }
        }

        /// <summary>
        ///     Получает или задает фискальный идентификатор чека
        /// </summary>
        public virtual string FiscalisationSystemGUID
        {
            get { return fiscalisationSystemGuid; }
            set { fiscalisationSystemGuid = value; }
        }

        /// <summary>
        ///     Получает или задает дату и время регистрации чека ОФД
        /// </summary>
        public virtual DateTime RegistrationDateTime
        {
            get { return registrationDateTime; }
            set { registrationDateTime = value; }
        }

        /// <summary>
        ///     Получает или задает тег
        /// </summary>
        public virtual string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        ///     Получает или задает связанные записи в регистрах учета
        /// </summary>
        public virtual IList<Entry> Entries
        {
            // The setter keeps the given list itself, without copying it. Assigning null makes a
            // later AddEntries throw NullReferenceException.
            get { return entries; }
            set { entries = value; }
        }

        /// <summary>
        ///     Получает или задает принято ли сообщение
        /// </summary>
        public virtual bool IsAccepted
        {
            get { return isAccepted; }
            set { isAccepted = value; }
        }
        
        /// <summary>
        ///     Получает/устанавливает кассовое окно на рабочей сессии
        /// </summary>
        public virtual CashierWindow CashierWindow
        {
            get { return cashierWindow; }
            set { cashierWindow = value; }
        }

        /// <summary>
        ///     Получает/устанавливает кассира на сессии
        /// </summary>
        public virtual Cashier Cashier
        {
            get { return cashier; }
            set { cashier = value; }
        }
        
        /// <summary>
        ///     Получает или задает то, что операция отменена
        /// </summary>
        public virtual bool IsReversed
        {
            get { return isReversed; }
            set { isReversed = value; }
        }

        /// <summary>
        ///     Получает или задает информацию о доступности печати
        /// </summary>
        public virtual bool IsPrinterAvailable
        {
            get { return isPrinterAvailable; }
            set { isPrinterAvailable = value; }
        }
        
        /// <summary>
        ///     Получает/устанавливает, зарегистрирован ли чек в офлайн режиме в ОФД
        /// </summary>
        public virtual bool IsRegisteredInOFDOffilne
        {
            get { return isRegisteredInOFDOffline; }
            set { isRegisteredInOFDOffline = value; }
        }

        /// <summary>
        ///     Получает или задает информацию о том, синхронизирован ли чек с ОФД
        /// </summary>
        public virtual bool IsSynchronizedWithOFD
        {
            get { return isSynchronizedWithOFD; }
            set { isSynchronizedWithOFD = value; }
        }
        
        /// <summary>
        ///     Получает или задает почту покупателя
        /// </summary>
        public virtual string CustomerEmail
        {
            get { return customerEmail; }
            set { customerEmail = value; }
        }

        /// <summary>
        ///     Получает или задает телефон
        /// </summary>
        public virtual string CustomerPhone
        {
            get { return customerPhone; }
            set { customerPhone = value; }
        }

        /// <summary>
        ///     Инициализирует новый экземпляр данного объекта
        /// </summary>
        protected AbstractFiscalItem()
        {
            // Starts with an empty list so that AddEntries can be called at once without a null
            // check.
            Entries = new List<Entry>();
        }

        #endregion
        
        /// <summary>
        ///     Устанавливает связанные записи в учетных регистрах
        /// </summary>
        /// <param name="entries">
        ///     Записи
        /// </param>
        public virtual void SetEntries(params Entry[] entries)
        {
            // This builds a new list rather than clearing the old one. A list a caller got earlier
            // from Entries keeps its old contents. Calling with no arguments leaves an empty list.
            Entries = new List<Entry>();
            AddEntries(entries);
        }

        /// <summary>
        ///     Добавляет записи в регистрах учета
        /// </summary>
        /// <param name="entries">
        ///     Записи
        /// </param>
        public virtual void AddEntries(params Entry[] entries)
        {
            // Appends in the given order, with no duplicate check, so the same entry passed twice
            // is stored twice. No arguments means nothing is added. An explicit null array throws.
            foreach (Entry entry in entries)
            {
                Entries.Add(entry);
            }
        }
    }
}
