using com.aldalin.brasalor.Domain.Entities.KKMs;

namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    /// <summary>
    /// Counter kept separately for each cash register. The register is null until it is set.
    /// </summary>
    public abstract class CounterWithKKMContext : AbstractCounter
    {
        private KKM kkm;
        
        /// <summary>
        ///     Получает или задает текущий кассовый аппарат (его точку)
        /// </summary>
        public virtual KKM KKM
        {
            get { return kkm; }
            set { kkm = value; }
        }

        protected CounterWithKKMContext()
        {
        }
    }
}
