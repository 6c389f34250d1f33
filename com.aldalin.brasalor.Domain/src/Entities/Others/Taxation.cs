/*
 * Data record for a tax office: code, name, address, responsible person, contact details and a
 * comment. All are plain strings with no validation here.
 */
using System;

namespace com.aldalin.brasalor.Domain.Entities.Others
{
  public class Taxation : AbstractDataObject
  {
    //Код
    public virtual String Code { get; set; }

    //Наименование
    public virtual String Name { get; set; }

    //Адрес
    public virtual String Address { get; set; }

    //Ответствнныое лицо
    public virtual String ResponsiblePerson { get; set; }

    //Данные для связи
    public virtual String ContactInformation { get; set; }

    //Комментарий
    public virtual String Description { get; set; }
  }
}
