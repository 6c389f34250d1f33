/*
 * Catalog record of a third-party system holding a code, a name, contact information and an
 * enabled flag, exposed through IEnableable.
 */
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    public class TPS : AbstractDataObject, IEnableable
    {
        #region Variables
        private string _Code;
        private string _Name;
        /// <summary>
        /// False by default, so a newly built system is disabled until Enabled is assigned.
        /// </summary>
        private bool _Enabled;
        /// <summary>
        /// Free text; nothing parses it or checks its format.
        /// </summary>
        private string _ContactInformation;
        #endregion

        #region Properties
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

        public virtual string ContactInformation
        {
            get { return _ContactInformation; }
            set { _ContactInformation = value; }
        }
        #endregion
    }
}
