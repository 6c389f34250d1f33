using System;
using com.aldalin.brasalor.Domain.Entities.Interfaces;

namespace com.aldalin.brasalor.Domain.Entities.Clients
{
  /// <summary>
  /// ExpirationDateTime is nullable, so a contract may have no end date, while ConclusionDateTime
  /// always holds a value.
  /// </summary>
  public class ClientContract : AbstractDataObject
  {
    //Номер договора
    public virtual String ContractNumber { get; set; }

    //Шаблон договора
    public virtual ClientContractTemplate ContractTemplate { get; set; }

    //Дата и время заключения договора
    public virtual DateTime ConclusionDateTime { get; set; }

    //Действителен до
    public virtual DateTime? ExpirationDateTime { get; set; }

    //Статус
    public virtual ContractStatus Status { get; set; }
  }
}
