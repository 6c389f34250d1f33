namespace com.aldalin.brasalor.Domain.Entities.NFD
{
    /// <summary>
    /// Статусы состояния настроек ННМ
    /// </summary>
    public enum NFDSettingsStateStatus
    {
        /// <summary>
        /// Предоставлено ННМ
        /// </summary>
        PROVIDED,

        /// <summary>
        /// Подтверждено
        /// </summary>
        CONFIRMED
    }
}
