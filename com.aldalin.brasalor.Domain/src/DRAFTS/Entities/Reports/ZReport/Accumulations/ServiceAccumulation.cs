namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports.ZReport.Accumulations
{
    /// <summary>
    /// Сервисный тип накопителя. Служит для разбивки по соответствующему
    /// типу и формированию определенного типа накопителей ZReport
    /// </summary>
    public abstract class ServiceAccumulation : Accumulation
    {
        
    }
}
