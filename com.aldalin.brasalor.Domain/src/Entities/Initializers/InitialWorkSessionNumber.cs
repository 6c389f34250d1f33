using System;
using com.aldalin.brasalor.Domain.Entities.KKMs;

namespace com.aldalin.brasalor.Domain.Entities.Initializers
{
    /// <summary>
    ///     Номер сессии на момент инициализации системы
    /// </summary>
    [Serializable]
    public class InitialWorkSessionNumber : KKMInitialValue
    {
    }
}
