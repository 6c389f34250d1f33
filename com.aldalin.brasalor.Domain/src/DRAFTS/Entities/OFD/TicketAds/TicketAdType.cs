/*
 * Fixed set of ticket-ad kinds modelled as a type-safe enumeration. Five static instances, each
 * with a trimmed code and display name, register themselves in a shared static dictionary keyed by
 * code as they are constructed. Lookup goes through GetByCode, Codes and Values. Equals,
 * GetHashCode and the == and != operators all compare by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.TicketAds
{
    public sealed class TicketAdType
    {
        public static readonly TicketAdType TICKET_AD_OFD = new TicketAdType("TICKET_AD_OFD", "Текст ОФД");
        public static readonly TicketAdType TICKET_AD_ORG = new TicketAdType("TICKET_AD_ORG", "Текст организации");
        public static readonly TicketAdType TICKET_AD_POS = new TicketAdType("TICKET_AD_POS", "Текст точки продажи");
        public static readonly TicketAdType TICKET_AD_KKM = new TicketAdType("TICKET_AD_KKM", "Текст ККМ");
        public static readonly TicketAdType TICKET_AD_INFO = new TicketAdType("TICKET_AD_INFO", "Информационное сообщение");

        public string Code { get; private set; }
        public string Name { get; private set; }

        private static Dictionary<string, TicketAdType> Map { get; set; }

        public static List<string> Codes
        {
            get { return Map.Keys.ToList(); }
        }

        public static List<TicketAdType> Values
        {
            get { return Map.Values.ToList(); }
        }

        private TicketAdType(string code, string name)
        {
            if (code == null)
            {
                throw new Exception("Значение поля 'Code' не может быть NULL.");
            }
            if (name == null)
            {
                throw new Exception("Значение поля 'Name' не может быть NULL.");
            }
            // The trimmed code is what gets stored and used as the key, so GetByCode must be
            // passed the code without surrounding spaces.
            this.Code = code.Trim();
            this.Name = name.Trim();
            // The dictionary is created here on first use because Map has no initializer. Static
            // initializers run in textual order, so an initializer on Map's declaration would run
            // after the five fields above and discard what they registered.
            if (TicketAdType.Map == null)
            {
                Map = new Dictionary<string, TicketAdType>();
            }
            if (Map.ContainsKey(Code))
            {
                throw new Exception("Значение поля 'Code' должно быть уникальным.");
            }
            Map.Add(Code, this);
        }

        public static TicketAdType GetByCode(string code)
        {
            // An unknown code returns null, but a null argument makes the dictionary throw
            // ArgumentNullException.
            if (Map.ContainsKey(code)) return Map[code]; else return null;
        }

        public override string ToString()
        {
            return this.Code;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TicketAdType);
        }

        public bool Equals(TicketAdType other)
        {
            if (object.ReferenceEquals(other, null)) return false;
            else if (object.ReferenceEquals(this, other)) return true;
            else if (other.Code == this.Code) return object.Equals(other.Code, this.Code);
            else return false;
        }

        public override int GetHashCode()
        {
            return this.Code.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal, and a null and a non-null instance are not. Otherwise the
        /// comparison falls to Equals, which matches on Code.
        /// </summary>
        public static bool operator ==(TicketAdType x, TicketAdType y)
        {
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            else return x.Equals(y);
        }

        public static bool operator !=(TicketAdType x, TicketAdType y)
        {
            return !(x == y);
        }
    }
}
