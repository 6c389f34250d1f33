namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items
{
    /// <summary>
    /// Скидка
    /// </summary>
    public class Discount : AbstractModifier
    {    
    }
}
