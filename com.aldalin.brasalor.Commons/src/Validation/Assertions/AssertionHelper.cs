using System;
using System.Collections.Generic;

namespace com.aldalin.brasalor.Commons.Validation.Assertions
{
    /// <summary>
    /// Fluent checks: 'AssertThat(value).IsEqualTo(expected).Return&lt;TException&gt;(message, inner)'
    /// returns the value when every check held and throws a new TException(message, inner) when one
    /// failed.
    /// </summary>
    public static class AssertionHelper
    {
        public static Assertion<T> AssertThat<T>(T value)
        {
            return new Assertion<T>(value);
        }
    }

    public class Assertion<T>
    {
        private readonly T value;
        private bool failed;

        public Assertion(T value)
        {
            this.value = value;
        }

        public Assertion<T> IsEqualTo(T expected)
        {
            failed |= !EqualityComparer<T>.Default.Equals(value, expected);
            return this;
        }

        public T Return<TException>(string message, Exception innerException) where TException : Exception
        {
            if (failed) throw (TException)Activator.CreateInstance(typeof(TException), message, innerException);
            return value;
        }
    }
}
