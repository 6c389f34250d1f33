/*
 * Holds a counter value in three independent nullable slots: int, decimal and long. Nothing here
 * stops more than one from being set or requires any to be set.
 */
using com.aldalin.brasalor.Domain.Entities;
using System;

namespace com.aldalin.brasalor.Domain.Entities.Counters
{
    public class CounterValue : AbstractDataObject
    {
        private Nullable<int> intValue;
        private Nullable<decimal> decimalValue;
        private Nullable<long> longValue;

        public virtual Nullable<int> IntValue { get => intValue; set => intValue = value; }
        public virtual Nullable<decimal> DecimalValue { get => decimalValue; set => decimalValue = value; }
        public virtual Nullable<long> LongValue { get => longValue; set => longValue = value; }
    }
}
