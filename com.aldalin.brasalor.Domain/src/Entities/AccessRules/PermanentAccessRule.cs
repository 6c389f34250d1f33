using System;

namespace com.aldalin.brasalor.Domain.Entities.AccessRules
{
    /// <summary>
    /// Постоянное правило доступа
    /// </summary>
    [Serializable]
    public class PermanentAccessRule : AbstractAccessRule
    {
        /// <summary>
        /// День недели
        /// </summary>
        private DayOfWeek dayOfWeek;






        #region Свойства

        /// <summary>
        /// День недели
        /// </summary>
        public virtual DayOfWeek DayOfWeek
        {
            // Uses System.DayOfWeek, where Sunday is 0 and Saturday is 6, so stored numbers follow
            // that order.
            get
            {
                return dayOfWeek;
            }
            set
            {
                dayOfWeek = value;
            }
        }

        #endregion

    }
}
