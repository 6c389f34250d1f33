using System;
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities
{
  /// <summary>
  /// «Справочник иностранной валюты»
  /// </summary>
  [Serializable]
  public class CurrencyDescription : AbstractDataObject
  {
    /// <summary>
    /// Идентификатор справочника иностранной валюты
    /// </summary>
    public virtual int CurrencyId { get; set; }

    /// <summary>
    /// Первая часть в именительном падеже
    /// </summary>
    public virtual string PrimaryPartSubjectiveCase { get; set; }

    /// <summary>
    /// Первая часть в родительном падеже (ед.)
    /// </summary>
    public virtual string PrimaryPartGenitiveOnly { get; set; }

    /// <summary>
    /// Первая часть в родительном падеже (мн.)
    /// </summary>
    public virtual string PrimaryPartGenitivePlural { get; set; }

    /// <summary>
    /// Вид первой части
    ///  0 - Рубля; 1 - Центов;
    ///  2 - Доллара; 3 - Евро;
    ///  4 - Манат; 5 - Сом;
    ///  6 - Драм; 7 - Бел. рубля;
    ///  8 - Гривна; 9 - Лей;
    /// 10 - Фунт стерлингов;
    /// 11 - Пенни;
    /// 12 - Тенге
    /// </summary>
    public virtual string PrimaryPartKind { get; set; }

    /// <summary>
    /// Вторая часть в именительном падеже
    /// </summary>
    public virtual string SecondaryPartSubjectiveCase { get; set; }

    /// <summary>
    /// Вторая часть в родительном падеже (ед.)
    /// </summary>
    public virtual string SecondaryPartGenitiveOnly { get; set; }

    /// <summary>
    /// Вторая часть в родительном падеже (мн.)
    /// </summary>
    public virtual string SecondaryPartGenitivePlural { get; set; }

    /// <summary>
    /// Вид второй части
    /// 0 - Рубля; 1 - Центов
    /// 2 - Доллара; 3 - Евро
    /// 4 - Манат; 5 - Сом
    /// 6 - Драм; 7 - Бел. рубля
    /// 8 - Гривна; 9 - Лей
    /// 10- Фунт стерлингов
    /// 11- Пенни;
    /// 12 - Тиын
    /// </summary>
    public virtual string SecondaryPartKind { get; set; }

    /// <summary>
    /// Исходная первая часть на языке страны реализации.
    /// </summary>
    public virtual string PrimaryPartSubjectiveCaseKz { get; set; }

    /// <summary>
    /// Исходная вторая часть на языке страны реализации.
    /// </summary>
    public virtual string SecondaryPartSubjectiveCaseKz { get; set; }
  }
}
