namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.License
{
    /// <summary>
    /// Статус лицензии
    /// </summary>
	public enum LicenseStatus 
    {
		/// <summary>
        /// Без лицензии
        /// </summary>
        None,

        /// <summary>
        /// Действует
        /// </summary>
        Live,

        /// <summary>
        /// Истек срок
        /// </summary>
		Expired,

        /// <summary>
        /// Превышено кол-во клиентов
        /// </summary>
		ClientCountExceeded,

        /// <summary>
        /// Превышено кол-во ККМ
        /// </summary>
		KKMCountExceeded
	}
}
