/*
 * Checks what the account, company preference and transaction event factories put into the event
 * details they build. That covers the event type passed in, the ARL trigger, the company file id
 * as partition key, and the payload fields. The account and preference factories are also checked
 * for an ArgumentNullException on a null entity. All tests share one CompanyFileId, made once per
 * run.
 */
using System;
using VALNEVIK.ARLive.BusinessOperationProcessor.Events;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Utilities.EventEmitter;
using Xunit;

namespace BusinessOperationProcessor.Tests
{
    public class EventFactoryTests
    {
        private static readonly Guid CompanyFileId = Guid.NewGuid();

        /// <summary>
        /// Builds an IIntCompanyPreferences through ARLiveDynamicType and sets only the two lock
        /// fields these tests look at.
        /// </summary>
        private static IIntCompanyPreferences Preferences(bool lockPeriods, DateTime? lockDate)
        {
            dynamic preferences = ARLiveDynamicType<IIntCompanyPreferences>.NewInstance();
            preferences.LockPeriods = lockPeriods;
            preferences.LockDate = lockDate;
            return preferences;
        }

        [Fact]
        public void AccountEventCarriesTheAccount()
        {
            var account = new Account { Id = 7, AccountName = "Cheque", Identifier = "1-1110", AccountType = AccountType.Asset, SubType = AccountSubType.Bank, IsVisible = true };
            var details = AccountEventFactory.CreateEventDetails("changed", CompanyFileId, account, AccountEventAction.Update);
            Assert.Equal(("changed", EventTypeConstants.TriggeredByArl, CompanyFileId.ToString()), (details.Type, details.TriggeredBy, details.PartitionKey));
            // Enum values travel as their names: AccountEventAction.Update gives "Update",
            // AccountType.Asset gives "Asset" and AccountSubType.Bank gives "Bank".
            Assert.Equal(("Update", 7, "Cheque", "1-1110", "Asset", "Bank", true), (details.Payload.Action, details.Payload.AccountId, details.Payload.AccountName,
                details.Payload.AccountIdentifier, details.Payload.AccountType, details.Payload.AccountSubType, details.Payload.IsVisible));
            Assert.Throws<ArgumentNullException>(() => AccountEventFactory.CreateEventDetails("changed", CompanyFileId, null, AccountEventAction.Create));
        }

        [Fact]
        public void CompanyPreferencesEventGivesTheLockDateOnlyWhenLocking()
        {
            var date = new DateTime(2024, 6, 30);
            var locked = CompanyPreferencesEventFactory.CreateEventDetails("prefs", CompanyFileId, Preferences(true, date));
            Assert.Equal(("prefs", EventTypeConstants.TriggeredByArl, CompanyFileId.ToString(), date), (locked.Type, locked.TriggeredBy, locked.PartitionKey, locked.Payload.LockPeriodPriorTo));
            // With LockPeriods false, the same date gives no LockPeriodPriorTo.
            Assert.Null(CompanyPreferencesEventFactory.CreateEventDetails("prefs", CompanyFileId, Preferences(false, date)).Payload.LockPeriodPriorTo);
            Assert.Throws<ArgumentNullException>(() => CompanyPreferencesEventFactory.CreateEventDetails("prefs", CompanyFileId, null));
        }

        [Fact]
        public void UnapprovedTransactionCountsForItsMonth()
        {
            // 15 March 2021 counts against the month as a whole, giving Year 2021 and Month 3.
            var details = TransactionEventFactory.CreateTransactionUnapprovedEvent("bankfeed", CompanyFileId, new DateTime(2021, 3, 15), true);
            var statistics = Assert.Single(details.Payload.TransactionStatistics);
            // One unapproved transaction adds 1 to UncodedDelta; with the last argument true it
            // also takes 1 from AutoCodedDelta, giving -1.
            Assert.Equal((2021, 3, 1, -1), (statistics.Year, statistics.Month, statistics.UncodedDelta, statistics.AutoCodedDelta));
            Assert.Equal(("bankfeed", CompanyFileId.ToString(), CompanyFileId), (details.Type, details.PartitionKey, details.Payload.CdfId));
            // With the last argument false, AutoCodedDelta stays 0.
            Assert.Equal(0, TransactionEventFactory.CreateTransactionUnapprovedEvent("bankfeed", CompanyFileId, DateTime.Today, false).Payload.TransactionStatistics[0].AutoCodedDelta);
        }
    }
}
