/*
 * Entry whose AffectingAmount is the negated TotalAmount, e.g. 150 gives -150; its
 * ReversingEntryType is IncomeEntry.
 */
using System;
using System.Linq.Expressions;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries
{
  public class OutgoingEntry : Entry
  {
    public override Decimal AffectingAmount
    {
      get { return -TotalAmount; }
    }

    public override Type ReversingEntryType
    {
      get { return typeof (IncomeEntry); }
    }
  }
}
