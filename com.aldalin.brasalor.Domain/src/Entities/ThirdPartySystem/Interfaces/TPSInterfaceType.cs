/*
 * Type-safe enumeration of third-party-system interface kinds. Two static instances are built,
 * each pairing a code and a description with the short name of an interface type obtained through
 * typeof(...).Name. The constructor registers each instance in a static dictionary keyed by code.
 * Callers resolve instances by code through the dictionary, or by type name through a scan of
 * Values. Equality, hashing and == compare codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces
{
    public sealed class TPSInterfaceType
    {
        /// <summary>
        /// The map is null until the first constructor call creates it. Static initialization
        /// finishes before any static member is reached, so lookups see both instances.
        /// </summary>
        private static Dictionary<string, TPSInterfaceType> map;

        public string Code { get; private set; }
        public string Description { get; private set; }
        public string TypeName { get; private set; }

        public static List<string> Codes
        {
            get { return map.Keys.ToList(); }
        }

        public static List<TPSInterfaceType> Values
        {
            get { return map.Values.ToList(); }
        }

        private TPSInterfaceType(string code, string description, string typeName)
        {
            if (code == null)
            {
                throw new Exception("Значение поля 'Code' не может быть NULL.");
            }
            if (description == null)
            {
                throw new Exception("Значение поля 'Description' не может быть NULL.");
            }
            if (typeName == null)
            {
                throw new Exception("Значение поля 'TypeName' не может быть NULL.");
            }
            // Code is stored as given, without trimming, so lookups must match it exactly,
            // including case and spaces.
            this.Code = code;
            this.Description = description;
            this.TypeName = typeName;
            if (TPSInterfaceType.map == null)
            {
                map = new Dictionary<string, TPSInterfaceType>();
            }
            if (map.ContainsKey(Code))
            {
                throw new Exception("Значение поля 'Code' должно быть уникальным.");
            }
            map.Add(code, this);
        }

        /// <summary>
        /// Name gives the bare type name without its namespace, for example
        /// "TPSDataStreamingInterface", and this is the value GetByTypeName compares against.
        /// </summary>
        public static readonly TPSInterfaceType DATA_STREAMING = new TPSInterfaceType(
            "DATA_STREAMING",
            "Сервис потоковой выгрузки данных",
            typeof(TPSDataStreamingInterface).Name);

        public static readonly TPSInterfaceType OPERATION_DETAILS = new TPSInterfaceType(
            "OPERATION_DETAILS",
            "Сервис детальной информации об операции",
            typeof(TPSOperationDetailsInterface).Name);

        /// <summary>
        /// A null code makes the dictionary throw ArgumentNullException instead of returning null.
        /// </summary>
        public static TPSInterfaceType GetByCode(string code)
        {
            if (map.ContainsKey(code)) return map[code]; else return null;
        }

        /// <summary>
        /// Scans a fresh copy of the values in a linear loop and returns the first exact,
        /// case-sensitive match. A null or unknown name returns null, because the constructor never
        /// stores a null TypeName.
        /// </summary>
        public static TPSInterfaceType GetByTypeName(string typeName)
        {
            foreach (TPSInterfaceType interfaceType in TPSInterfaceType.Values)
            {
                if (interfaceType.TypeName == typeName)
                {
                    return interfaceType;
                }
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TPSInterfaceType);
        }

        public bool Equals(TPSInterfaceType other)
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

        public static bool operator ==(TPSInterfaceType x, TPSInterfaceType y)
        {
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            else return x.Equals(y);
        }

        public static bool operator !=(TPSInterfaceType x, TPSInterfaceType y)
        {
            return !(x == y);
        }
    }
}
