using System;

using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info
{
    /// <summary>
    /// Действие с группой записей из очереди отправки в ОФД
    /// </summary>
    public class OFDSyncQueueGroupAction : AbstractDataObject
    {
        /// <summary>
        /// Дата последнего действия
        /// </summary>
        private DateTime? lastActionDateTime;




        /// <summary>
        /// Дата последнего действия
        /// </summary>
        public virtual DateTime? LastActionDateTime
        {
            // Null means no action has been performed on the group yet.
            get { return lastActionDateTime; }
            set { lastActionDateTime = value; }
        }
    }
}
