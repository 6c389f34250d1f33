using System;

using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Info;

namespace com.aldalin.brasalor.Domain.Entities.KKMs.RegistrationCards
{
    /// <summary>
    /// Карточка регистрации ККМ (актуальная)
    /// </summary>
    [Serializable]
    public class ActualRegistrationCard : AbstractRegistrationCard
    {
    }
}
