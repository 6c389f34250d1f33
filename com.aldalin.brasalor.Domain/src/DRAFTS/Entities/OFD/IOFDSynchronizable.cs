namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD
{
    /// <summary>
    /// Интерфейс для сущностей, которые синхронизируются с ОФД
    /// </summary>
    public interface IOFDSynchronizable
    {
        /// <summary>
        /// Синхронизирован ли с ОФД
        /// </summary>
        bool IsSynchronizedWithOFD { get; set; }
    }
}
