/*
 * Forms a small hierarchy of ZReport totals. Accumulation links to a ZReport and keeps a Count,
 * OperationAccumulation adds a Sum, and ReversingIncomeAccumulation is the concrete leaf with no
 * extra fields.
 */
using System;
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports.ZReport.Accumulations
{
    public abstract class Accumulation : AbstractDataObject
    {
        public virtual ZReport ZReport { get; set; }
        public virtual Int64 Count { get; set; }

        protected Accumulation() : base() { }
    }

    public abstract class OperationAccumulation : Accumulation
    {
        public virtual Decimal Sum { get; set; }

        protected OperationAccumulation() : base() { }
    }

    public class ReversingIncomeAccumulation : OperationAccumulation
    {
        public ReversingIncomeAccumulation() : base() { }
    }
}
