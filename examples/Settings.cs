/*
 * Checks one command-line value against two setting descriptions, a string currency code and an
 * integer copy count, and prints whether each validator accepts it.
 */
using System;
using com.aldalin.brasalordriver.ApplicationCommons.Settings;
using com.aldalin.brasalordriver.BrasaLorDriver.Classes.Settings.Validators;

namespace Examples
{
    static partial class Program
    {
        /// <summary>settings &lt;value&gt;: checks the value as a currency code setting and as an integer setting.</summary>
        static void settings(string[] args)
        {
            // With no argument the empty string is checked.
            var value = args.Length > 0 ? args[0] : "";
            // "3" becomes the int 3; "abc" stays a string and goes to the integer validator as
            // text.
            object asInteger = int.TryParse(value, out var number) ? (object)number : value;
            foreach (var setting in new[] {
                new SettingDescription("CurrencyCode", typeof(string), new CurrencyCodeValidator(), "KZT"),
                new SettingDescription("Copies", typeof(int), new IntegerValidator(), 1) })
            {
                // String settings always get the raw text, so "3" reaches the currency validator
                // as "3".
                var candidate = setting.Type == typeof(int) ? asInteger : value;
                Console.WriteLine("{0} = '{1}': {2}", setting.Key, value, setting.Validator.IsValid(candidate) ? "valid" : "refused");
            }
        }
    }
}
