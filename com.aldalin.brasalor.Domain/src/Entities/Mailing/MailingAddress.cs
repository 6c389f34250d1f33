/*
 * A single address in a mailing list. It holds a display name, an email address, an Enabled flag,
 * and a MailingList reference back to the list it belongs to.
 */
using System;
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.Mailing
{
    public class MailingAddress: AbstractDataObject, IEnableable
    {
        public virtual String DisplayName { get; set; }
        public virtual String Email { get; set; }
        public virtual MailingList MailingList { get; set; }
        public virtual Boolean Enabled { get; set; }
    }
}
