/*
 * Exception the PP6900 adapter throws, carrying only a message and passing null for the base
 * class's other two arguments.
 */
using com.aldalin.brasalordriver.DeviceDrivers.Exceptions;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Exceptions
{
    internal class PosiflexPP6900DriverException : AbstractDriverException
    {
        public PosiflexPP6900DriverException(string message)
            : base(message, null, null)
        { }
    }
}
