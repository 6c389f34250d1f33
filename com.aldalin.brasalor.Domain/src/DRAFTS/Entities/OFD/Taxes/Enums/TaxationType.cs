namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes.Enums
{
    /// <summary>
    /// Тип налогообложения
    /// </summary>
    public enum TaxationType
    {
        /// <summary>
        /// УСН "Доходы"
        /// </summary>
        STS = 100,

        /// <summary>
        /// УСН "Доходы - расходы"
        /// </summary>
        RTS = 101,

        /// <summary>
        /// ППт
        /// </summary>
        TRFF = 102,

        /// <summary>
        /// ППр
        /// </summary>
        TRBP = 103
    }
}
