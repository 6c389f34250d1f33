/*
 * Plain data object for a cashier window that links a CashDesk and an EntityContext with a code, a
 * name and an enabled flag; AbstractFiscalItem and XReport hold references to it.
 */
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.Clients.Structure
{
    public class CashierWindow : AbstractDataObject, IHasEntityContext, IEnableable
    {
        private EntityContext entityContext;

        private CashDesk cashDesk;

        private string code;

        private string name;

        private bool enabled;

        public virtual EntityContext EntityContext
        {
            get { return entityContext; }
            set { entityContext = value; }
        }

        public virtual CashDesk CashDesk
        {
            get { return cashDesk; }
            set { cashDesk = value; }
        }

        public virtual string Code
        {
            get { return code; }
            set { code = value; }
        }

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Satisfies IEnableable, but the flag is only stored here, and disabling a window does not
        /// change its CashDesk or any other field.
        /// </summary>
        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
