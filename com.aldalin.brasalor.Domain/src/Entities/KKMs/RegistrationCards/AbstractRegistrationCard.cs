/*
 * Holds the registration record of a KKM: its number, RNM, addresses, taxation and tax payer,
 * registration and deregistration dates with reasons, who filled it in and who last updated it,
 * the first and last WorkSession, its Cashier list and OFDInfo. TestRegistrationCard is the one
 * concrete subclass here.
 */
using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info;
using com.aldalin.brasalor.Domain.Entities.Others;
using com.aldalin.brasalor.Domain.Entities.Users;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using System;
using System.Collections.Generic;

namespace com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards
{
    [Serializable]
    public abstract class AbstractRegistrationCard : AbstractDataObject
    {
        #region Properties

        public virtual Int32 Number { get; set; }

        public virtual KKM KKM { get; set; }
        public virtual Taxation SuperviseTaxation { get; set; }

        public virtual TaxPayer TaxPayer { get; set; }

        public virtual String RNM { get; set; }
        public virtual String Address { get; set; }
        public virtual String ShortAddress { get; set; }
        public virtual DateTime? DateOfRegistration { get; set; }
        public virtual RegistrationReason RegistrationReason { get; set; }
        public virtual String RegistrationReasonDescription { get; set; }

        public virtual AbstractAreaUser FilledByUser { get; set; }
        /// <summary>
        /// The filling and updating times are nullable, so a card can exist before anyone has
        /// filled it in or updated it.
        /// </summary>
        public virtual DateTime? FillingDateTime { get; set; }

        public virtual AbstractAreaUser UpdatedByUser { get; set; }
        public virtual DateTime? UpdatingDateTime { get; set; }

        /// <summary>
        /// Nullable, so the deregistration fields can stay empty on a card that is still
        /// registered.
        /// </summary>
        public virtual DateTime? DateOfDeregistration { get; set; }
        public virtual DeregistrationReason DeregistrationReason { get; set; }
        public virtual String DeregistrationReasonDescription { get; set; }

        public virtual WorkSession InitialWorkSession { get; set; }
        public virtual WorkSession LastWorkSession { get; set; }

        /// <summary>
        /// The list has no initializer and the constructor sets nothing, so it is null until
        /// assigned and must be set before items are added.
        /// </summary>
        public virtual IList<Cashier> RegistratedCashiers { get; set; }

        public virtual OFDInfo OFDInfo { get; set; }

        #endregion

        #region .ctor

        protected AbstractRegistrationCard() { }

        #endregion
    }

    [Serializable]
    public class TestRegistrationCard : AbstractRegistrationCard
    {
        #region .ctor

        public TestRegistrationCard() : base() { }

        #endregion
    }
}
