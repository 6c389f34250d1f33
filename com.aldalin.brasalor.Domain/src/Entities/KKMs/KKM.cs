using System;
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;
using com.aldalin.brasalor.Domain.Entities.Mailing;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.KKMs
{
    /// <summary>
    ///     Содержит информацию о ККМ (кассовый аппарат), его характеристиках, регистрационных данных
    ///     и т.д.
    /// </summary>
    [Serializable]
    public class KKM : AbstractDataObject, IEnableable, IHasEntityContext
    {
        /// <summary>
        /// Legal entity and organisation that own the register.
        /// </summary>
        private EntityContext entityContext;
        
        private CashDesk cashDesk;
        
        /// <summary>
        /// Null until the register is registered. Fiscal documents keep their own card reference,
        /// so replacing this one does not change documents already issued.
        /// </summary>
        private AbstractRegistrationCard currentRegistrationCard;
        
        /// <summary>
        /// The constructor sets this to an empty list, never null. The setter accepts any list,
        /// including null, and stores it without copying.
        /// </summary>
        private IList<Currency> availableCurrencies;
        
        private string serialNumber;
        
        private string serialNumberType;

        private string modeOfOperation;

        /// <summary>
        /// Enabled, isInFiscalMode and hasOFDIntegration all start as false, so a new register is
        /// disabled and non-fiscal until it is set up.
        /// </summary>
        private bool enabled;
        
        private bool isInFiscalMode;
        
        private bool hasOFDIntegration;
        
        /// <summary>
        /// Until assigned, this holds Guid.Empty. Assign it before the register is referenced by
        /// this id.
        /// </summary>
        private Guid internalSystemGuid;
        
        private string hardwareFootprint;
        
        private MailingList mailingList;
        
        /// <summary>
        /// Nullable, so "never used" is told apart from any real date. It stays null until the
        /// first recorded action sets it.
        /// </summary>
        private DateTime? activationDateTime;

        /// <summary>
        ///     Gets or sets a reference to the entity context descibing the legal entity and organization to which the
        ///     cash desk belongs
        /// </summary>
        public virtual EntityContext EntityContext
        {
            get { return entityContext; }
            set { entityContext = value; }
        }

        /// <summary>
        ///     Gets or sets a reference to the shop/desk in which this KKM is used
        /// </summary>
        public virtual CashDesk CashDesk
        {
            get { return cashDesk; }
            set { cashDesk = value; }
        }

        /// <summary>
        ///     Gets the current registeration card for the KKM
        /// </summary>
        /// <remarks>
        ///     Will be <c>null</c>, if the KKM has not been registered
        /// </remarks>
        public virtual AbstractRegistrationCard CurrentRegistrationCard
        {
            get { return currentRegistrationCard; }
            set { currentRegistrationCard = value; }
        }

        /// <summary>
        ///     Gets or sets the list of currencies available for transactions on this KKM
        /// </summary>
        public virtual IList<Currency> AvailableCurrencies
        {
            get { return availableCurrencies; }
            set { availableCurrencies = value; }
        }

        /// <summary>
        ///     Get/Set current serial number (specifed by producer)
        /// </summary>
        public virtual string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        /// <summary>
        ///     Get/Set current serial number type
        /// </summary>
        public virtual string SerialNumberType
        {
            get { return serialNumberType; }
            set { serialNumberType = value; }
        }

        /// <summary>
        ///     Get/Set current mode of operation
        /// </summary>
        public virtual string ModeOfOperation
        {
            get { return modeOfOperation; }
            set { modeOfOperation = value; }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the KKM is active or not
        /// </summary>
        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        ///     Gets or sets flag that is signaling that the device is in the fiscal mode
        /// </summary>
        public virtual bool IsInFiscalMode
        {
            get { return isInFiscalMode; }
            set { isInFiscalMode = value; }
        }

        /// <summary>
        ///     Gets or sets the value indicating whether the KKM has the OFD integration or not
        /// </summary>
        public virtual bool HasOFDIntegration
        {
            get { return hasOFDIntegration; }
            set { hasOFDIntegration = value; }
        }

        /// <summary>
        ///     Gets or sets the internal GUID that is to be used for referencing this cash desk
        /// </summary>
        public virtual Guid InternalSystemGUID
        {
            get { return internalSystemGuid; }
            set { internalSystemGuid = value; }
        }

        /// <summary>
        ///     Gets or sets the hardware footprint for the KKM
        /// </summary>
        public virtual string HardwareFootprint
        {
            get
            {
                return hardwareFootprint;
            }
            set
            {
                hardwareFootprint = value;
            }
        }

        /// <summary>
        ///     Gets a list of addresses for the mailing of fiscal attributes
        /// </summary>
        public virtual MailingList MailingList
        {
            get { return mailingList; }
            set { mailingList = value; }
        }

        /// <summary>
        ///     Gets or sets the activation date and time
        /// </summary>
        /// <remarks>
        ///     This is the date and time when the KKM was activated and began its operations (first recorded action).
        ///     May be <c>null</c> if the KKM is not actually activated
        ///     (never been used)
        /// </remarks>
        public virtual DateTime? ActivationDateTime
        {
            get { return activationDateTime; }
            set { activationDateTime = value; }
        }

        /// <summary>
        ///     Instantiates a new instance of this data object
        /// </summary>
        public KKM()
        {
            // The currency list starts empty. A register has no currencies for transactions until
            // some are added.
            AvailableCurrencies = new List<Currency>();
        }
    }
}
