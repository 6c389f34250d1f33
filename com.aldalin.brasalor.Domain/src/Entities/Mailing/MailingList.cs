/*
 * Named, coded mailing list that belongs to an EntityContext and has an Enabled flag. Its
 * MailingAddresses collection holds the addresses, and each of those also points back through its
 * own MailingList property. The collection has no initializer, so it stays null until something
 * assigns it.
 */
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.Mailing
{
    public class MailingList : AbstractDataObject, IEnableable, IHasEntityContext
    {
        public virtual string Name { get; set; }
        public virtual string Code { get; set; }
        public virtual bool Enabled { get; set; }
        public virtual EntityContext EntityContext { get; set; }
        public virtual IList<MailingAddress> MailingAddresses { get; set; }
    }
}
