/*
 * Base for access rules that pairs an AccessRuleTemplate with a time window from PeriodStart to
 * PeriodEnd. Enabled implements IEnableable. Nothing here checks that PeriodStart comes before
 * PeriodEnd.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.Others;
using com.aldalin.brasalor.Domain.Entities.Users;

namespace com.aldalin.brasalor.Domain.Entities.AccessRules
{
  /// <summary>
  /// SerializableAttribute is not inherited, so each subclass must repeat it.
  /// </summary>
  [Serializable]
  public abstract class AbstractAccessRule : AbstractDataObject, IEnableable
  {
    //Правило доступа
    public virtual AccessRuleTemplate AccessRuleTemplate { get; set; }

    //Время начала доступа
    public virtual TimeSpan PeriodStart { get; set; }

    //Время конца доступа
    public virtual TimeSpan PeriodEnd { get; set; }

    //Актуальность
    public virtual Boolean Enabled { get; set; }
  }
}
