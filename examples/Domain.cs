/*
 * Example command that builds an exchange fiscal item from one amount and looks up a user role by
 * code, printing what the domain types report.
 */
using System;
using com.aldalin.brasalor.Domain.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes;
using com.aldalin.brasalor.Domain.Entities.Users;

namespace Examples
{
    static partial class Program
    {
        /// <summary>domain &lt;amount&gt; [role code]: an exchange item with an income and an outgoing entry of the amount, and the role.</summary>
        static void domain(string[] args)
        {
            // Invariant culture, so "12.50" parses the same under any machine locale.
            var amount = decimal.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture);
            var income = new IncomeEntry { TotalAmount = amount };
            income.SetAttributes(EntryAttributes.Exchange);
            var item = new ExchangeFiscalItem();
            // Both entries carry the same amount; only the income entry is marked Exchange.
            item.SetEntries(income, new OutgoingEntry { TotalAmount = amount });
            foreach (var entry in item.Entries)
                Console.WriteLine("{0}: affects {1}, reversed by {2}, attributes '{3}'", entry.GetType().Name, entry.AffectingAmount, entry.ReversingEntryType.Name, entry.Attributes);
            // With no second argument TAX_INSPECTOR is looked up; a null result is reported below.
            var role = UserRole.GetByCode(args.Length > 1 ? args[1] : "TAX_INSPECTOR");
            Console.WriteLine(role == null ? "no such role" : "role " + role.Code + ": " + role.Name + " (" + role.EntityContextName + ")");
        }
    }
}
