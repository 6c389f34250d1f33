/*
 * Names a concrete, enableable instance of a third-party system interface, pairing its own code
 * and name with one TPSAbstractInterface.
 */
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    public class TPSInterfaceInstance : AbstractDataObject, IEnableable
    {
        #region Variables
        /// <summary>
        /// Typed as the abstract base, so it can hold a TPSDataStreamingInterface or any other
        /// TPSAbstractInterface subtype.
        /// </summary>
        private TPSAbstractInterface _TPSInterface;
        private string _Code;
        private string _Name;
        /// <summary>
        /// Defaults to false and belongs to this instance alone, apart from the interface object it
        /// refers to.
        /// </summary>
        private bool _Enabled;
        #endregion

        #region Properties
        public virtual TPSAbstractInterface TPSInterface
        {
            get { return _TPSInterface; }
            set { _TPSInterface = value; }
        }

        public virtual string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        #endregion
    }
}
