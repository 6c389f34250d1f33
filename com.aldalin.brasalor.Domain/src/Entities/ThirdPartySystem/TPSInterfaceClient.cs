/*
 * Links one ClientEntity to one TPSAbstractInterface; several rows can pair the same client with
 * different interfaces.
 */
using com.aldalin.brasalor.Domain.Entities.Clients;
using com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    public class TPSInterfaceClient : AbstractDataObject
    {
        #region Properties

        public virtual TPSAbstractInterface TPSInterface { get; set; }
        public virtual ClientEntity ClientEntity { get; set; }

        #endregion
    }
}
