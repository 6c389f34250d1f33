/*
 * Data record for a node with a Code, Name, installation LocationAddress and free-text
 * Description; Enabled implements IEnableable. Nothing here enforces unique codes or non-null
 * values.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.Others;

namespace com.aldalin.brasalor.Domain.Entities.Nodes
{
  public class NodeEntity : AbstractDataObject, IEnableable
  {
    //Код
    public virtual String Code { get; set; }
    
    //Наименование
    public virtual String Name { get; set; }
    
    //Актуальность
    public virtual Boolean Enabled { get; set; }
    
    //Адрес установки
    public virtual String LocationAddress { get; set; }
    
    //Коментарий
    public virtual String Description { get; set; }
  }
}
