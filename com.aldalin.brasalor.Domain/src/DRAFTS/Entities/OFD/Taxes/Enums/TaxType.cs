namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes.Enums
{
    /// <summary>
    /// Тип налога
    /// </summary>
    public enum TaxType
    {
        /// <summary>
        /// НДС
        /// </summary>
        VAT = 100
    }
}
