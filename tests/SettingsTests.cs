/*
 * Checks the validators held by SettingDescription on values passed as plain objects: the currency
 * validator accepts "KZT" but rejects an empty string, null and a number, and the integer
 * validator accepts a negative int.
 */
using com.aldalin.brasalordriver.ApplicationCommons.Settings;
using com.aldalin.brasalordriver.BrasaLorDriver.Classes.Settings.Validators;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingValidatorsThroughTheUntypedInterface()
        {
            var currency = new SettingDescription("Currency", typeof(string), new CurrencyCodeValidator(), "KZT");
            Assert.True(currency.Validator.IsValid((object)"KZT"));
            Assert.False(currency.Validator.IsValid((object)""));
            Assert.False(currency.Validator.IsValid((object)null));
            Assert.False(currency.Validator.IsValid((object)398));
            var number = new SettingDescription("Copies", typeof(int), new IntegerValidator(), 1);
            Assert.True(number.Validator.IsValid((object)-5));
            // A string that holds a number still fails.
            Assert.False(number.Validator.IsValid((object)"5"));
        }
    }
}
