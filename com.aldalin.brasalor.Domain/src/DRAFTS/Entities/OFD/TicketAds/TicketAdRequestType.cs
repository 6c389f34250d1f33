/*
 * A fixed set of request kinds, each one instance with a trimmed Code and a display Name. Each
 * instance adds itself to a shared static dictionary keyed by Code while it is being built. That
 * dictionary backs lookup by code, the Codes and Values lists, and equality by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.TicketAds
{
  public sealed class TicketAdRequestType
  {
    /// <summary>
    /// It has no initializer, so it stays null until the first constructor call creates it.
    /// </summary>
    private static Dictionary<String, TicketAdRequestType> Map { get; set; }

    public static readonly TicketAdRequestType SYSTEM = new TicketAdRequestType("SYSTEM",
      "Служебный пакет");

    public static readonly TicketAdRequestType OPERATION_BUY = new TicketAdRequestType("OPERATION_BUY",
      "Регистрация покупки");

    public static readonly TicketAdRequestType OPERATION_SELL = new TicketAdRequestType("OPERATION_SELL",
      "Регистрация продажи");

    public static readonly TicketAdRequestType OPERATION_BUY_RETURN = new TicketAdRequestType("OPERATION_BUY_RETURN",
      "Регистрация возврата покупки");

    public static readonly TicketAdRequestType OPERATION_SELL_RETURN = new TicketAdRequestType("OPERATION_SELL_RETURN",
      "Регистрация возврата продажи");

    public static readonly TicketAdRequestType CLOSE_SHIFT = new TicketAdRequestType("CLOSE_SHIFT",
      "Закрытие смены");

    public static readonly TicketAdRequestType REPORT_X = new TicketAdRequestType("REPORT_X",
      "Получение X-отчета");

    public static readonly TicketAdRequestType REPORT_Z = new TicketAdRequestType("REPORT_Z",
      "Получение Z-отчета");

    public static readonly TicketAdRequestType NOMENCLATURE = new TicketAdRequestType("NOMENCLATURE",
      "Получение номенклатуры");

    public static readonly TicketAdRequestType INFO = new TicketAdRequestType("INFO", "Информация о кассе");

    public static readonly TicketAdRequestType MONEY_PLACEMENT_DEPOSIT = new TicketAdRequestType("MONEY_PLACEMENT_DEPOSIT",
      "Внесение денежных средств");

    public static readonly TicketAdRequestType MONEY_PLACEMENT_WITHDRAWAL = new TicketAdRequestType("MONEY_PLACEMENT_WITHDRAWAL",
      "Выплата денежных средств");

    public static readonly TicketAdRequestType AUTH = new TicketAdRequestType("AUTH", "Авторизация в системе");


    public String Code { get; private set; }
    public String Name { get; private set; }

    /// <summary>
    /// Builds a new list on each call, so editing the result leaves Map unchanged.
    /// </summary>
    public static List<String> Codes
    {
      get { return Map.Keys.ToList(); }
    }

    /// <summary>
    /// Also a fresh copy on each call, like Codes.
    /// </summary>
    public static List<TicketAdRequestType> Values
    {
      get { return Map.Values.ToList(); }
    }


    /// <summary>
    /// The constructor is private, so only the static fields above create instances. The null
    /// checks come before Trim, which would throw on null. A duplicate code after trimming, e.g.
    /// "INFO" and " INFO ", throws here. Because this runs during static initialization, that
    /// surfaces as a TypeInitializationException.
    /// </summary>
    private TicketAdRequestType(String code, String name)
    {
      if (code == null)
      {
        throw new Exception("Значение поля 'Code' не может быть NULL.");
      }

      if (name == null)
      {
        throw new Exception("Значение поля 'Name' не может быть NULL.");
      }

      Code = code.Trim();
      Name = name.Trim();

      if (Map == null)
      {
        Map = new Dictionary<String, TicketAdRequestType>();
      }

      if (Map.ContainsKey(Code))
      {
        throw new Exception("Значение поля 'Code' должно быть уникальным.");
      }
      Map.Add(Code, this);
    }

    /// <summary>
    /// Looks for an exact, case-sensitive match against the stored trimmed codes; the argument
    /// itself is not trimmed. An unknown code returns null, and a null code makes ContainsKey throw
    /// ArgumentNullException.
    /// </summary>
    public static TicketAdRequestType GetByCode(String code)
    {
      if (Map.ContainsKey(code)) return Map[code]; else return null;
    }

    public override String ToString()
    {
      return Code;
    }

    public override Boolean Equals(Object obj)
    {
      return Equals(obj as TicketAdRequestType);
    }

    /// <summary>
    /// Two instances are equal when their Codes match; a null argument is never equal.
    /// </summary>
    public Boolean Equals(TicketAdRequestType other)
    {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(this, other)) return true;
      if (other.Code == Code) return Equals(other.Code, Code);
      return false;
    }

    /// <summary>
    /// Hashes Code so that it agrees with Equals.
    /// </summary>
    public override Int32 GetHashCode()
    {
      return Code.GetHashCode();
    }

    /// <summary>
    /// Two nulls compare equal, a null against an instance compares unequal, and otherwise Equals
    /// decides.
    /// </summary>
    public static Boolean operator ==(TicketAdRequestType x, TicketAdRequestType y)
    {
      if (ReferenceEquals(x, null))
      {
        return ReferenceEquals(y, null);
      }
      return (x.Equals(y));
    }

    public static Boolean operator !=(TicketAdRequestType x, TicketAdRequestType y)
    {
      return !(x == y);
    }
  }
}
