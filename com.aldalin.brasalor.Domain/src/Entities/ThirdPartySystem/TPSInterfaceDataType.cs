/*
 * Closed set of enum-like values, each a code and description pair. Each value registers itself in
 * a shared static dictionary when its static readonly field is initialized. The constructor is
 * private and the class is sealed, so the three fields below are the only instances; GetByCode,
 * Codes and Values all read that dictionary. Equality and hashing compare by Code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    public sealed class TPSInterfaceDataType
    {
        /// <summary>
        /// This has no initializer; the first constructor call creates it, so it already exists
        /// when the first field below registers itself.
        /// </summary>
        private static Dictionary<string, TPSInterfaceDataType> map;

        /// <summary>
        /// Static initializers run top to bottom, so these register in this order. A null or
        /// repeated code throws here, during type initialization.
        /// </summary>
        public static readonly TPSInterfaceDataType SellAndReturn = new TPSInterfaceDataType( "SELL_AND_RETURN", "Продажа и возврат продажи" );
        public static readonly TPSInterfaceDataType BuyAndReturn = new TPSInterfaceDataType( "BUY_AND_RETURN", "Покупка и возврат покупки" );
        public static readonly TPSInterfaceDataType Service = new TPSInterfaceDataType( "SERVICE", "Служебные операции" );

        public string Code { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// ToList returns a new list on each call, so changing the result does not touch the
        /// registry. Item order follows Dictionary enumeration, which is not guaranteed.
        /// </summary>
        public static List<string> Codes { get { return map.Keys.ToList(); } }
        public static List<TPSInterfaceDataType> Values { get { return map.Values.ToList(); } }

        private TPSInterfaceDataType( string code, string description )
        {
            if ( code == null ) throw new Exception( "Значение поля 'Code' не может быть NULL." );
            if ( description == null ) throw new Exception( "Значение поля 'Description' не может быть NULL." );

            Code = code;
            Description = description;

            if ( map == null ) map = new Dictionary<string, TPSInterfaceDataType>();
            // A second instance with the code "SERVICE", for example, would be rejected here.
            if ( map.ContainsKey( Code ) ) throw new Exception( "Значение поля 'Code' должно быть уникальным." );

            map.Add( code, this );
        }

        /// <summary>
        /// Returns null for a null code or an unknown one. GetByCode("SERVICE") returns Service,
        /// but "service" returns null because the dictionary uses the default case-sensitive
        /// comparison.
        /// </summary>
        public static TPSInterfaceDataType GetByCode( string code )
        {
            if ( code == null ) return null;
            if ( map.ContainsKey( code ) ) return map[code];
            return null;
        }

        #region Overrides and == operator

        public override bool Equals( object obj )
        {
            // as yields null for any other type, and the typed overload then returns false.
            return Equals( obj as TPSInterfaceDataType );
        }

        public bool Equals( TPSInterfaceDataType other )
        {
            // This goes through the overloaded ==. For a non-null other, that calls Equals again
            // with null once, which ends at the operator's object-cast check.
            if ( other == null ) return false;
            if ( ReferenceEquals( this, other ) ) return true;
            // The two-argument call resolves to object.Equals on the two strings, which is true
            // here because the codes already matched.
            if ( other.Code == Code ) return Equals( other.Code, Code );
            return false;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, which also compares by Code. Code is never null because the
            // constructor rejects null.
            return Code.GetHashCode();
        }

        public static bool operator ==( TPSInterfaceDataType x, TPSInterfaceDataType y )
        {
            // The object casts keep this operator from calling itself. Two nulls count as equal; a
            // null and a non-null do not.
            if ( (object)x == null ) return (object)y == null;
            return x.Equals( y );
        }

        public static bool operator !=( TPSInterfaceDataType x, TPSInterfaceDataType y )
        {
            return !( x == y );
        }

        #endregion Overrides and == operator
    }
}
