namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info
{
    /// <summary>
    /// Режим работы с ОФД
    /// </summary>
    public enum OFDMode
    {
        /// <summary>
        /// В сети
        /// </summary>
        Online = 0,

        /// <summary>
        /// БДД
        /// </summary>
        Offline = 1
    }
}
