/*
 * Client record with a name, code, address, responsible person, contact details, description and
 * creation time. It also references a ClientContract and a NodeEntity, and its Enabled flag is the
 * member that the IEnableable interface it implements is paired with.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.Nodes;

namespace com.aldalin.brasalor.Domain.Entities.Clients
{
    public class ClientEntity : AbstractDataObject, IEnableable
    {
        #region Базовые свойства

        public virtual String Name { get; set; }
        public virtual String Code { get; set; }
        public virtual Boolean Enabled { get; set; }
        public virtual DateTime CreationDateTime { get; set; }
        public virtual String Address { get; set; }
        public virtual String ResponsiblePerson { get; set; }
        public virtual String ContactInformation { get; set; }
        public virtual String Description { get; set; }
        public virtual ClientContract Contract { get; set; }
        public virtual NodeEntity Node { get; set; }

        #endregion
    }
}
