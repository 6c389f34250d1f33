using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers
{
    /// <summary>
    /// An enum-like type: the QR code error correction levels a caller may ask for, Code being the
    /// level's letter and Value the share of the code (in percent) that can be restored. The only
    /// instances are the static fields below; each registers itself in map under its Code.
    /// </summary>
    public sealed class QRCodeECCLevel
    {
        /// <summary>
        /// Has no initializer: static initializers run in text order, so one placed after the fields
        /// below would wipe what they registered.
        /// </summary>
        private static Dictionary<string, QRCodeECCLevel> map;

        public static readonly QRCodeECCLevel L = new QRCodeECCLevel( "L", 7 );
        public static readonly QRCodeECCLevel M = new QRCodeECCLevel( "M", 15 );
        public static readonly QRCodeECCLevel Q = new QRCodeECCLevel( "Q", 25 );
        public static readonly QRCodeECCLevel H = new QRCodeECCLevel( "H", 30 );

        public string Code { get; private set; }
        public int Value { get; private set; }
        public static List<QRCodeECCLevel> Values { get { return map.Values.ToList(); } }

        private QRCodeECCLevel( string code, int value )
        {
            Code = code;
            Value = value;

            if ( map == null ) map = new Dictionary<string, QRCodeECCLevel>();
            map.Add( code, this );
        }
    }
}
