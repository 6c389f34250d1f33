using System;
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities
{
  /// <summary>
  /// «Справочник валют, используемых в ККМ»
  /// </summary>
  [Serializable]
  public class KKMCurrency : AbstractDataObject
  {
    /// <summary>
    /// Идентификатор ККМ, которая эксплуатирует валюту
    /// </summary>
    public virtual int KKMId { get; set; }

    /// <summary>
    /// Идентификатор валюты
    /// </summary>
    public virtual int CurrencyId { get; set; }
  }
}
