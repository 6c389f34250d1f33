/*
 * Validates a string setting by overriding IsValid from the shared setting validator base.
 */
#region

using com.aldalin.brasalordriver.ApplicationCommons.Settings.Validators;

#endregion

namespace com.aldalin.brasalordriver.BrasaLorDriver.Classes.Settings.Validators
{
    public class CurrencyCodeValidator : AbstractSettingValidator<string>
    {
        #region Overrides of AbstractSettingValidator<string>

        /// <inheritdoc />
        public override bool IsValid(string source)
        {
            // Null and empty strings fail; any other text passes, including whitespace such as " "
            // and lowercase codes.
            return !string.IsNullOrEmpty(source);
        }

        #endregion
    }
}
