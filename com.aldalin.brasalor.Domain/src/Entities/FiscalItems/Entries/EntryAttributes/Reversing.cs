/*
 * Entry attribute with the fixed code REVERSING and its display label.
 */
namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes
{
  public class Reversing : EntryAttributeBase
  {
    public Reversing() : base("REVERSING", "сторно") { }
  }
}
