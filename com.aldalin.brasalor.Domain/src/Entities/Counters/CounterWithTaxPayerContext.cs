/*
 * Counter that holds a TaxPayer reference as its context; this is the only member it adds to
 * AbstractCounter.
 */
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;

namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class CounterWithTaxPayerContext : AbstractCounter
    {
        #region Contexts

        public virtual TaxPayer TaxPayer { get; set; }

        #endregion Contexts
    }
}
