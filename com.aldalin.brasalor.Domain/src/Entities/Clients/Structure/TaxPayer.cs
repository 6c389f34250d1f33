/*
 * Data object for a taxpayer, holding BIN and RNN strings, a name, an address, contact details, an
 * enabled flag, an entity context and a list of TaxationAreaUser entries. Every property is a
 * virtual get/set over a private field with no validation, so any value, including null, is
 * accepted.
 */
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.Users;

namespace com.aldalin.brasalor.Domain.Entities.Clients.Structure
{
    public class TaxPayer : AbstractDataObject, IHasEntityContext, IEnableable
    {
        private EntityContext entityContext;
        private string bin;
        private string rnn;
        private string name;
        private string address;
        private string contactInformation;
        private bool enabled;
        /// <summary>
        /// Users stays null until a caller assigns a list, because no empty list is created here.
        /// </summary>
        private IList<TaxationAreaUser> users;

        public virtual EntityContext EntityContext { get => entityContext; set => entityContext = value; }
        public virtual string BIN { get => bin; set => bin = value; }
        public virtual string RNN { get => rnn; set => rnn = value; }
        public virtual string Name { get => name; set => name = value; }
        public virtual string Address { get => address; set => address = value; }
        public virtual string ContactInformation { get => contactInformation; set => contactInformation = value; }
        public virtual bool Enabled { get => enabled; set => enabled = value; }
        public virtual IList<TaxationAreaUser> Users { get => users; set => users = value; }
    }
}
