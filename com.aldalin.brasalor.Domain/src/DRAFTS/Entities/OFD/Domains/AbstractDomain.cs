/*
 * Abstract base for OFD domain types such as Taxi; it adds nothing beyond the inherited Id.
 */
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Domains
{
    public abstract class AbstractDomain : AbstractDataObject
    {
        #region .ctor

        protected AbstractDomain() : base() { }

        #endregion
    }
}
