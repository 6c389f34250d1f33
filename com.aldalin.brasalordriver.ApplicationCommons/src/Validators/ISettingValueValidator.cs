using System;

namespace com.aldalin.brasalordriver.ApplicationCommons.Settings.Validators
{
    /// <summary>
    /// Base interface for all value validators. 
    /// </summary>
    public interface ISettingValueValidator
    {
        /// <summary>
        /// Test the given value using a validator and return true if valid or false otherwise
        /// </summary>
        /// <param name="source"></param>
        /// <returns>True if value is valid, false otherwise</returns>
        bool IsValid(Object source);
    }

    /// <summary>
    /// Base interface for all values validators typed with type T
    /// </summary>
    /// <typeparam name="T">Type of value accepted by validator</typeparam>
    public interface ITSettingValueValidator<in T> : ISettingValueValidator
    {
        /// <summary>
        /// Test the given value using a validator and return true if valid or false otherwise
        /// </summary>
        /// <param name="source">Value to validate</param>
        /// <returns>True if value is valid, false otherwise</returns>
        bool IsValid(T source);
    }
}
