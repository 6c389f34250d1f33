using System;

namespace com.aldalin.brasalordriver.ApplicationCommons.Settings.Validators
{
    /// <summary>
    /// Base of the typed validators: a value of type T goes to 'IsValid(T)', anything else is refused.
    /// </summary>
    /// <typeparam name="T">Type of value accepted by validator</typeparam>
    public abstract class AbstractSettingValidator<T> : ITSettingValueValidator<T>
    {
        /// <inheritdoc />
        public abstract bool IsValid(T source);

        /// <inheritdoc />
        public bool IsValid(Object source)
        {
            return source is T value && IsValid(value);
        }
    }
}
