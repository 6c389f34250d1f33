namespace com.aldalin.brasalor.Domain.Entities.Clients
{
    /// <summary>
    /// Статус договора
    /// </summary>
    public enum ContractStatus
    {
        /// <summary>
        /// Действует
        /// </summary>
        Live,

        /// <summary>
        /// Не начат
        /// </summary>
        NotStarted,

        /// <summary>
        /// Истек
        /// </summary>
        Expired,

        /// <summary>
        /// Заблокирован
        /// </summary>
        Blocked,

        /// <summary>
        /// Превышено кол-во ККМ
        /// </summary>
        KKMCountExceeded,

        /// <summary>
        /// Превышено кол-во пользователей
        /// </summary>
        UserCountExceeded
    }
}
