namespace com.aldalin.brasalor.Commons.Interfaces
{
    /// <summary>
    /// Marks an entity object that can be queried from a data store.
    /// </summary>
    public interface IQueryableObject
    {
    }
}
