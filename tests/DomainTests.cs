/*
 * Checks the domain model's code lists and entities: value lookups by code and type name, type
 * converters that turn code lists into typed lists, entry attribute strings, signed entry amounts,
 * fiscal item entry lists and work session state. Each test builds its own objects, and no state
 * is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using com.aldalin.brasalor.Domain;
using com.aldalin.brasalor.Domain.DRAFTS.Entities;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.TicketAds;
using com.aldalin.brasalor.Domain.Entities.EntityContexts;
using com.aldalin.brasalor.Domain.Entities.FiscalItems;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries;
using com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes;
using com.aldalin.brasalor.Domain.Entities.ThirdPartySystem;
using com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.Interfaces;
using com.aldalin.brasalor.Domain.Entities.Users;
using com.aldalin.brasalor.Domain.TypeConverters;
using Xunit;

namespace Tests
{
    public class DomainTests
    {
        [Fact]
        public void RequestResultCodes()
        {
            // The codes are three-character strings, not numbers, so their leading zeros are part
            // of the value.
            Assert.Equal(new[] { "000", "100", "900" },
                new[] { RequestResult.RequestSuccess, RequestResult.RequestFailed, RequestResult.RequestError }.Select(r => r.Code));
        }

        [Fact]
        public void UserRolesByCodeWithTheirAreaContexts()
        {
            // GetByCode returns the same static instance, not an equal copy, as Assert.Same
            // requires.
            Assert.Same(UserRole.TaxInspector, UserRole.GetByCode("TAX_INSPECTOR"));
            Assert.Equal(typeof(TaxationAreaContext).Name, UserRole.TaxInspector.EntityContextName);
            Assert.Equal(typeof(HelpDeskAreaContext).Name, UserRole.TechnicalSpecialist.EntityContextName);
            // An unknown code yields null rather than an exception.
            Assert.Null(UserRole.GetByCode("NOBODY"));
            // Values must hold exactly eight roles, so adding or removing a role means changing
            // this count.
            Assert.Equal(8, UserRole.Values.Count);
            Assert.True(UserRole.ClientAreaAdmin == UserRole.GetByCode("ADMIN_CLIENT_AREA"));
            Assert.True(UserRole.ClientAreaAdmin != UserRole.ClientAreaOperator);
            Assert.False(UserRole.ClientAreaAdmin == null);
            // A role is not equal to its own code string, and comparing a role with null gives
            // false rather than throwing.
            Assert.False(UserRole.ClientAreaAdmin.Equals("ADMIN_CLIENT_AREA"));
        }

        [Fact]
        public void TypeConvertersTurnCodeListsIntoValues()
        {
            // ConvertFrom takes a string array of codes and returns a List<UserRole> in the input
            // order.
            var roles = (List<UserRole>)new UserRolesTypeConverter().ConvertFrom(new[] { "TAX_INSPECTOR", "OPERATOR_ADMIN_AREA" });
            Assert.Equal(new[] { UserRole.TaxInspector, UserRole.AdminAreaOperator }, roles);
            var converter = new TPSInterfaceDataTypeTypeConverter();
            // This converter accepts a List<string> source but refuses int.
            Assert.True(converter.CanConvertFrom(typeof(List<string>)));
            Assert.False(converter.CanConvertFrom(typeof(int)));
            Assert.Equal(new[] { TPSInterfaceDataType.Service }, (List<TPSInterfaceDataType>)converter.ConvertFrom(new List<string> { "SERVICE" }));
        }

        [Fact]
        public void ThirdPartySystemLookups()
        {
            Assert.Same(TPSInterfaceDataType.SellAndReturn, TPSInterfaceDataType.GetByCode("SELL_AND_RETURN"));
            // TPSInterfaceType can also be looked up by the Name of the interface class.
            Assert.Same(TPSInterfaceType.OPERATION_DETAILS, TPSInterfaceType.GetByTypeName(typeof(TPSOperationDetailsInterface).Name));
            Assert.Same(TPSInterfaceType.DATA_STREAMING, TPSInterfaceType.GetByCode("DATA_STREAMING"));
        }

        [Fact]
        public void EntryAttributesGoThroughTheirStringAndBack()
        {
            var entry = new IncomeEntry();
            // SetAttributes stores upper-case codes joined by ", " in the order they were given.
            entry.SetAttributes(EntryAttributes.Service, EntryAttributes.Reversing);
            Assert.Equal("SERVICE, REVERSING", entry.Attributes);
            // The unknown code is dropped when the string is parsed, so three attributes remain.
            // HasAttributes needs all of the given attributes, in any order.
            var copy = new OutgoingEntry { Attributes = entry.Attributes + ", EXCHANGE, UNKNOWN" };
            Assert.True(copy.HasAttributes(EntryAttributes.Service, EntryAttributes.Exchange, EntryAttributes.Reversing));
            Assert.Equal(3, copy.GetAttributes().Count);
            // An empty string means no attributes at all.
            copy.Attributes = "";
            Assert.False(copy.HasAttributes(EntryAttributes.Service));
        }

        [Fact]
        public void IncomeAndOutgoingEntriesAffectAmountsAndReverseEachOther()
        {
            var income = new IncomeEntry { TotalAmount = 150m };
            var outgoing = new OutgoingEntry { TotalAmount = 150m };
            // An income entry adds its total and an outgoing entry subtracts it: a total of 150
            // gives +150 and −150. Each type names the other as its reversing entry type.
            Assert.Equal(150m, income.AffectingAmount);
            Assert.Equal(-150m, outgoing.AffectingAmount);
            Assert.Equal(typeof(OutgoingEntry), income.ReversingEntryType);
            Assert.Equal(typeof(IncomeEntry), outgoing.ReversingEntryType);
        }

        [Fact]
        public void FiscalItemSetAndAddEntries()
        {
            var item = new ExchangeFiscalItem();
            Assert.IsAssignableFrom<IReversableFiscalItem>(item);
            var first = new IncomeEntry();
            // AddEntries keeps duplicates, so the same entry added twice counts twice.
            item.AddEntries(first, first);
            Assert.Equal(2, item.Entries.Count);
            // SetEntries installs a new list rather than clearing the old one, so the reference
            // taken here still holds two entries afterwards.
            var before = item.Entries;
            item.SetEntries(new OutgoingEntry());
            Assert.Single(item.Entries);
            Assert.Equal(2, before.Count);
        }

        [Fact]
        public void WorkSessionIsOpenUntilClosed()
        {
            var session = new WorkSession();
            // A session is open while ClosureDateTime is unset; setting it makes IsClosed true and
            // IsOpen false.
            Assert.True(session.IsOpen);
            session.ClosureDateTime = DateTime.Now;
            Assert.True(session.IsClosed);
            Assert.False(session.IsOpen);
        }

        [Fact]
        public void TicketAdCodeLists()
        {
            // There are five ad types. Lookup is exact, so a code with a leading space finds
            // nothing.
            Assert.Equal(5, TicketAdType.Codes.Count);
            Assert.Same(TicketAdType.TICKET_AD_KKM, TicketAdType.GetByCode("TICKET_AD_KKM"));
            Assert.Null(TicketAdType.GetByCode(" TICKET_AD_OFD"));
            Assert.Same(TicketAdRequestType.OPERATION_SELL, TicketAdRequestType.GetByCode("OPERATION_SELL"));
        }
    }
}
