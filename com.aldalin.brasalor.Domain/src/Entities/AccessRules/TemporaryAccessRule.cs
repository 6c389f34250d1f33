/*
 * Adds a ValidityDate to the base access rule; nothing here compares it with the current time.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.Others;
using com.aldalin.brasalor.Domain.Entities.Users;

namespace com.aldalin.brasalor.Domain.Entities.AccessRules
{
  [Serializable]
  public class TemporaryAccessRule : AbstractAccessRule
  {
    //Действительно до
    public virtual DateTime ValidityDate { get; set; }
  }
}
