using System;

namespace com.aldalin.brasalor.Commons.Validation.Exceptions
{
    /// <summary>
    /// A validation refused its input. Code and Result are set when a validator returned a coded result.
    /// </summary>
    public class ValidationException : Exception
    {
        public int Code { get; set; }

        public object Result { get; set; }

        public ValidationException(string message) : base(message)
        {
        }
    }
}
