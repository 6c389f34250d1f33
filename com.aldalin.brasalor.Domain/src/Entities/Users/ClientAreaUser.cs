/*
 * AbstractAreaUser subtype scoped by an entity context and tied to one TaxPayer and a list of
 * Department entries. It implements IHasEntityContext through its EntityContext property and adds
 * no logic.
 */
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.EntityContexts;

namespace com.aldalin.brasalor.Domain.Entities.Users
{
    public class ClientAreaUser : AbstractAreaUser,IHasEntityContext
    {
        private EntityContext entityContext;
        private TaxPayer taxPayer;
        private IList<Department> departments;

        public virtual EntityContext EntityContext { get => entityContext; set => entityContext = value; }
        public virtual TaxPayer TaxPayer { get => taxPayer; set => taxPayer = value; }
        public virtual IList<Department> Departments { get => departments; set => departments = value; }
    }
}
