using System;
using com.aldalin.brasalordriver.ApplicationCommons.Settings.Validators;

namespace com.aldalin.brasalordriver.ApplicationCommons.Settings
{
    /// <summary>
    /// Class which define an application's setting
    /// </summary>
    public sealed class SettingDescription
    {
        /// <summary>
        /// Default SettingDescription constructor. 
        /// </summary>
        /// <param name="settingKey">Key to access to setting</param>
        /// <param name="valueType">Setting type, used to check setting when set it</param>
        /// <param name="valueValidator">Validator used to check value once is set</param>
        /// <param name="defaultValue">The default value of the setting, is overvritten if the value is also stored in the RAW configuration</param>
        public SettingDescription(string settingKey, Type valueType, ISettingValueValidator valueValidator, object defaultValue)
        {
            // None of the arguments is checked here, so a null key, type, validator or default is
            // stored as given.
            this.Key = settingKey;
            this.Type = valueType;
            // A typed ITSettingValueValidator is held through its base interface, so callers here
            // can only reach IsValid(object).
            this.Validator = valueValidator;
            this.Default = defaultValue;
        }

        /// <summary>
        /// Property used to identify a rule within a collection of rules
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Type of value accepted by setting description
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// Validator used to check a value before saving it
        /// </summary>
        public ISettingValueValidator Validator { get; private set; }

        /// <summary>
        /// Value used when no stored value exists for Key. The constructor keeps it exactly as
        /// passed, without checking it against Type or Validator.
        /// </summary>
        public object Default { get; private set; }
    }
}
