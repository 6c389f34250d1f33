namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info
{
    /// <summary>
    /// Статус ОФД
    /// </summary>
    public enum OFDStatus
    {
        /// <summary>
        /// Не заблокирован
        /// </summary>
        Unblocked = 0,

        /// <summary>
        /// Заблокирован программой (нарушены условия регистрации/контрольные схемы)
        /// </summary>
        Blocked = 1,

        /// <summary>
        /// Заблокирован сервером
        /// </summary>
        ServerBlocked = 2
    }
}
