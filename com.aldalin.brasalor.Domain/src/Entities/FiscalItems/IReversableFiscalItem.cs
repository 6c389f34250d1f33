namespace com.aldalin.brasalor.Domain.Entities.FiscalItems
{
    /// <summary>
    /// Marks a fiscal item that can be reversed by a reversing fiscal item.
    /// </summary>
    public interface IReversableFiscalItem
    {
    }
}
