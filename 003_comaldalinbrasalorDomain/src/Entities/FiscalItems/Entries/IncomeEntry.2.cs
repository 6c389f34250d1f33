using System;
using System.Linq.Expressions;

namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries
{
  public class IncomeEntry : Entry
  {
    /// <summary>
    /// Поступление означает внесение в ККТ денег заправщиком в любом виде - и для покупки НФЧ,
    /// и для оплаты за обработку, в результате
    /// сумма в отчете по поступлениям (ППО) считается со знаком "минус"
    /// </summary>
    public override decimal AffectingAmount
    {
      // A TotalAmount of 80.00 gives -80.00 here; the matching reversal type is OutgoingEntry.
      get { return -TotalAmount; }
    }

    public override Type ReversingEntryType
    {
      get { return typeof (OutgoingEntry); }
    }
  }
}
