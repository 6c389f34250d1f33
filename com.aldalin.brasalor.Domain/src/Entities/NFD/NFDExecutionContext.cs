/*
 * Data record that links a KKM to a Build version string and an UpdatedDateTime; the class only
 * stores these values and never sets them itself.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.KKMs;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.NFD
{
  public class NFDExecutionContext : AbstractDataObject
  {
    //Касса
    public virtual KKM KKM { get; set; }

    //Версия вычислителя
    public virtual String Build { get; set; }

    //Дата и время обновления
    public virtual DateTime UpdatedDateTime { get; set; }
  }
}
