/*
 * Validates an integer setting through the shared setting validator base by overriding IsValid.
 */
#region

using com.aldalin.brasalordriver.ApplicationCommons.Settings.Validators;

#endregion

namespace com.aldalin.brasalordriver.BrasaLorDriver.Classes.Settings.Validators
{
    public class IntegerValidator : AbstractSettingValidator<int>
    {
        #region Overrides of AbstractSettingValidator<int>

        /// <inheritdoc />
        public override bool IsValid(int source)
        {
            // Every int passes, including zero, negative numbers and int.MinValue.
            return true;
        }

        #endregion
    }
}
