/*
 * Serializable data object that groups a list of access rules under a code and name, with an
 * enabled flag and an entity context. It implements IEnableable and IHasEntityContext through the
 * matching properties and holds no logic.
 */
using System;
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.EntityContexts;

namespace com.aldalin.brasalor.Domain.Entities.AccessRules
{
    [Serializable]
    public class AccessRuleTemplate : AbstractDataObject, IEnableable, IHasEntityContext
    {
        private EntityContext entityContext;
        private string code;
        private string name;
        private bool enabled;
        /// <summary>
        /// Rules is null until a list is assigned, since nothing here creates one.
        /// </summary>
        private IList<AbstractAccessRule> rules;

        public virtual EntityContext EntityContext { get => entityContext; set => entityContext = value; }
        public virtual string Code { get => code; set => code = value; }
        public virtual string Name { get => name; set => name = value; }
        public virtual bool Enabled { get => enabled; set => enabled = value; }
        public virtual IList<AbstractAccessRule> Rules { get => rules; set => rules = value; }
    }
}
