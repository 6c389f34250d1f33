using System;

namespace com.aldalin.brasalordriver.DeviceDrivers.Exceptions
{
    /// <summary>
    /// Base of the exceptions a device driver raises: a message, optionally the device's error code
    /// and the exception that caused it.
    /// </summary>
    public abstract class AbstractDriverException : Exception
    {
        public string ErrorCode { get; }

        protected AbstractDriverException(string message, string errorCode, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }
    }
}
