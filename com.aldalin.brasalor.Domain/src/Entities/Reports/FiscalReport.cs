using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.Entities.KKMs;
using com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    /// <summary>
    /// Пользовательский Х/З-отчет
    /// </summary>
    public class FiscalReport : PeriodReport
    {
          /// <summary>
        /// Карточка регистрации ККМ
        /// </summary>
        private AbstractRegistrationCard registrationCard;

        /// <summary>
        /// Первая смена
        /// </summary>
        private WorkSession startWorkSession;

        /// <summary>
        /// Последняя смена
        /// </summary>
        private WorkSession endWorkSession;




        /// <summary>
        /// Карточка регистрации ККМ
        /// </summary>
        public virtual AbstractRegistrationCard RegistrationCard
        {
            // Typed as the abstract card, so either an actual card or another subtype may be
            // linked to one report.
            get { return registrationCard; }
            set { registrationCard = value; }
        }

        /// <summary>
        /// Первая смена
        /// </summary>
        public virtual WorkSession StartWorkSession
        {
            // First and last shifts bound the report range; nothing here enforces that the start
            // shift precedes the end shift or that either is non-null.
            get { return startWorkSession; }
            set { startWorkSession = value; }
        }

        /// <summary>
        /// Последняя смена
        /// </summary>
        public virtual WorkSession EndWorkSession
        {
            // Equal start and end shifts describe a report over a single shift.
            get { return endWorkSession; }
            set { endWorkSession = value; }
        }
    }
}
