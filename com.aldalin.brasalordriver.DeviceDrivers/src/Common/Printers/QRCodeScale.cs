using System.Collections.Generic;
using System.Linq;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers
{
    /// <summary>
    /// An enum-like type: the QR code module sizes a caller may ask for, Code naming the size ("x3")
    /// and Value giving it in dots. The only instances are the static fields below; each registers
    /// itself in map under its Code.
    /// </summary>
    public sealed class QRCodeScale
    {
        /// <summary>
        /// Has no initializer: static initializers run in text order, so one placed here would run
        /// before the fields below and one placed after them would wipe what they registered.
        /// </summary>
        private static Dictionary<string, QRCodeScale> map;

        public static readonly QRCodeScale X1 = new QRCodeScale( "x1", 1 );
        public static readonly QRCodeScale X2 = new QRCodeScale( "x2", 2 );
        public static readonly QRCodeScale X3 = new QRCodeScale( "x3", 3 );
        public static readonly QRCodeScale X4 = new QRCodeScale( "x4", 4 );
        public static readonly QRCodeScale X5 = new QRCodeScale( "x5", 5 );
        public static readonly QRCodeScale X6 = new QRCodeScale( "x6", 6 );
        public static readonly QRCodeScale X7 = new QRCodeScale( "x7", 7 );
        public static readonly QRCodeScale X8 = new QRCodeScale( "x8", 8 );
        public static readonly QRCodeScale X9 = new QRCodeScale( "x9", 9 );
        public static readonly QRCodeScale X10 = new QRCodeScale( "x10", 10 );
        public static readonly QRCodeScale X11 = new QRCodeScale( "x11", 11 );
        public static readonly QRCodeScale X12 = new QRCodeScale( "x12", 12 );
        public static readonly QRCodeScale X13 = new QRCodeScale( "x13", 13 );
        public static readonly QRCodeScale X14 = new QRCodeScale( "x14", 14 );
        public static readonly QRCodeScale X15 = new QRCodeScale( "x15", 15 );
        public static readonly QRCodeScale X16 = new QRCodeScale( "x16", 16 );

        public string Code { get; private set; }
        public int Value { get; private set; }
        public static List<QRCodeScale> Values { get { return map.Values.ToList(); } }

        private QRCodeScale( string code, int value )
        {
            Code = code;
            Value = value;

            if ( map == null ) map = new Dictionary<string, QRCodeScale>();
            map.Add( code, this );
        }
    }
}
