/*
 * Data record that pairs a KKM with a Lock flag holding that register's state; it has no behaviour
 * of its own.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.Clients;
using com.aldalin.brasalor.Domain.Entities.Counters;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.KKMs
{
  public class KKMLock : AbstractDataObject
  {
    //ККМ
    public virtual KKM KKM { get; set; }

    //Состояние ККМ
    public virtual Boolean Lock { get; set; }
  }
}
