using System;

namespace com.aldalin.brasalor.Commons.Validation.Exceptions
{
    /// <summary>
    /// Thrown when a value checked with 'AssertionHelper' is not what it must be.
    /// </summary>
    public class AssertionException : Exception
    {
        public AssertionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
