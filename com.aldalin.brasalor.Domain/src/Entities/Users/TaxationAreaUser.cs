/*
 * Area user tied to one Taxation, with a list of TaxPayer entries it covers; both are plain
 * settable references.
 */
using System.Collections.Generic;
using com.aldalin.brasalor.Domain.Entities.Clients.Structure;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Users
{
  public class TaxationAreaUser : AbstractAreaUser
  {
    //Пользователь налоговой
    public virtual Taxation Taxation { get; set; }

    //Список налогоплательщиков
    public virtual IList<TaxPayer> TaxPayers { get; set; }
  }
}
