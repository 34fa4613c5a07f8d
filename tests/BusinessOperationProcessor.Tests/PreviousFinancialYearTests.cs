/*
 * Exercises the previous-financial-year visitors against a hand-built operation tree. Context
 * fills the root's scoped values: accounting properties, default account settings, accounts,
 * profit splits and four transaction lists. AddJournal adds journal saves beneath the root, and
 * Run applies either the single or the bulk visitor. Saved reads back the general accounting
 * events queued as save operations among the root's children, and Lines turns each into "account
 * C/D amount" text for comparison. A test that needs earlier closing entries or distributions
 * replaces the matching empty list in the context before Run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.BusinessOperationProcessor.Visitor;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Utilities.Core;
using Xunit;
using static BusinessOperationProcessor.Tests.Fixtures;

namespace BusinessOperationProcessor.Tests
{
    public class PreviousFinancialYearTests
    {
        // Accounts: 1 sales and 3 expenses (profit and loss), 2 bank; default current earnings 10 and
        // retained earnings 20; partners' current/retained earnings 11/21 and 12/22.
        // The financial year 2024 ends in June, so it starts on 1 July 2023.
        private class Root : IBusinessOperation { }

        /// <summary>
        /// Carries just the account id that a default setting points at.
        /// </summary>
        private class Setting : IDefaultAccountSetting
        {
            public int? AccountId { get; set; }
        }

        /// <summary>
        /// A year of 2024 with last month 6 starts on 1 July 2023, the cutoff the single-visitor
        /// tests date their journals against and the date given to new adjustments.
        /// </summary>
        private class Properties : IAccountingProperties, IAccountingPropertiesValidationProjection
        {
            public int CurrentFiscalYear => 2024;
            public int LastFiscalMonth => 6;
            public DateTime StartOfFinancialYear => new DateTime(2023, 7, 1);
        }

        /// <summary>
        /// The amount is mutable, and tests check amended lines on the same event objects they put
        /// in the context.
        /// </summary>
        private static IMutableAmount Amount(decimal value) => Make<IMutableAmount>(new { Value = value });

        private static DateTime Day(int year, int month, int day) => new DateTime(year, month, day);

        /// <summary>
        /// Passing withRetainedEarnings as false leaves the RetainedEarnings key out of the
        /// settings entirely, which is how the missing-setting case is built.
        /// </summary>
        private static Tree<IBusinessOperation> Context(bool withRetainedEarnings = true)
        {
            var root = new Tree<IBusinessOperation>(new Root());
            var settings = new Dictionary<DefaultAccountSettingType, IDefaultAccountSetting> { [DefaultAccountSettingType.CurrentEarnings] = new Setting { AccountId = 10 } };
            if (withRetainedEarnings)
                settings[DefaultAccountSettingType.RetainedEarnings] = new Setting { AccountId = 20 };
            root.Context[ScopedValues.AccountingProperties] = new Properties();
            root.Context[ScopedValues.DefaultAccountSettings] = settings;
            // Only accounts 1 and 3 count toward profit: in the first test, 1 C 300 and 3 D 100
            // net to the 200 posted, while the 200 on bank account 2 is ignored.
            root.Context[ScopedValues.Accounts] = new Dictionary<int, IAccountProjection>
            {
                [1] = Make<IAccountProjection>(new { IsProfitAndLossAccount = true }),
                [2] = Make<IAccountProjection>(new { IsProfitAndLossAccount = false }),
                [3] = Make<IAccountProjection>(new { IsProfitAndLossAccount = true })
            };
            // Each list starts empty, so a test fills only the ones its case needs.
            foreach (var key in new[] { ScopedValues.CachedTransactionList, ScopedValues.ProfitSplitDistributionTransactionList, ScopedValues.EndOfYearTransactions, ScopedValues.ProfitAndLossDistributionTransactions })
                root.Context[key] = new List<ISAPIGeneralAccountingEvent>();
            root.Context[ScopedValues.ProfitSplits] = new List<IProfitSplit>();
            return root;
        }

        // A profit split of 60% and 40% from the financial year (2023: July 2022 to June 2023).
        private static IProfitSplit Split(ProfitSplitCompanyType companyType, int fiscalYear = 2023) => Make<IProfitSplit>(new
        {
            CompanyType = companyType,
            FiscalYear = fiscalYear,
            LastFiscalMonth = 6,
            ProfitSplitAllocations = (IList<IProfitSplitAllocation>) new[] { 11, 12 }.Select(a => Make<IProfitSplitAllocation>(new
            {
                CurrentEarningsAccountRecordId = (int?) a,
                RetainedEarningsAccountRecordId = (int?) a + 10,
                AllocationType = ProfitSplitAllocationType.Percentage,
                AllocationValue = a == 11 ? 60m : 40m
            })).ToList()
        });

        // Lines as "account, C(redit) or D(ebit), amount".
        private static ISAPIGeneralAccountingEvent Event(int id, DateTime date, bool isSystem, params string[] lines) => Make<ISAPIGeneralAccountingEvent>(new
        {
            Id = id,
            DateOccurred = date,
            IsSystem = isSystem,
            Lines = lines.Select(l => l.Split(' ')).Select(l => Make<ISAPIGeneralAccountingEventLine>(new
            {
                AccountId = (int?) int.Parse(l[0]),
                IsCredit = l[1] == "C",
                Amount = Amount(decimal.Parse(l[2], CultureInfo.InvariantCulture))
            })).ToList()
        });

        /// <summary>
        /// Shorthand for an ordinary draft journal with no business event.
        /// </summary>
        private static void AddJournal(Tree<IBusinessOperation> root, DateTime date, params string[] lines) => AddJournal(root, date, null, JStatus.SaveAsDraft, lines);

        /// <summary>
        /// The journal becomes a save operation under the root. businessEvent lets a test tie the
        /// journal to a system or non-system event, and status lets it leave draft.
        /// </summary>
        private static void AddJournal(Tree<IBusinessOperation> root, DateTime date, ISAPIGeneralAccountingEvent businessEvent, JStatus status, params string[] lines) =>
            root.AddChild(new SaveAggregateBusinessOperation<IJournalTransaction>(Make<IJournalTransaction>(new
            {
                DateOccurred = (DateTime?) date,
                EntryStatus = status,
                BusinessEvent = businessEvent,
                JournalLines = (IEnumerable<IJournalLine>) lines.Select(l => l.Split(' ')).Select(l => Make<IJournalLine>(new
                {
                    AccountId = (int?) int.Parse(l[0]),
                    IsCredit = l[1] == "C",
                    Amount = Amount(decimal.Parse(l[2], CultureInfo.InvariantCulture))
                })).ToList()
            })));

        /// <summary>
        /// The "0.##" format with invariant culture prints 1050.00 as 1050 and keeps up to two
        /// decimals in any locale.
        /// </summary>
        private static string Lines(ISAPIGeneralAccountingEvent e) =>
            string.Join(", ", e.Lines.Select(l => $"{l.AccountId} {(l.IsCredit ? "C" : "D")} {l.Amount.Value.ToString("0.##", CultureInfo.InvariantCulture)}"));

        /// <summary>
        /// Picks only general-accounting-event saves, which leaves out the journal saves from
        /// AddJournal, and keeps the order the children stand in.
        /// </summary>
        private static List<ISAPIGeneralAccountingEvent> Saved(Tree<IBusinessOperation> root) =>
            root.Children.Select(c => c.Item).OfType<SaveAggregateBusinessOperation<ISAPIGeneralAccountingEvent>>().Select(s => s.Instance).ToList();

        /// <summary>
        /// The result selector ignores the visitor and returns the root, so Saved can read the
        /// children it gained.
        /// </summary>
        private static Tree<IBusinessOperation> Run(Tree<IBusinessOperation> root, bool bulk = false) =>
            bulk ? root.Apply(new BulkPreviousFinancialYearVisitor(), v => root) : root.Apply(new PreviousFinancialYearVisitor(), v => root);

        /// <summary>
        /// Net profit before 1 July 2023 is the 300 credit on sales less the 100 debit on expenses,
        /// which is 200. So 200 moves from current earnings 10 to retained earnings 20, dated on
        /// the first day of the year.
        /// </summary>
        [Fact]
        public void DraftJournalBeforeTheYearPostsOneAdjustmentForItsProfitAndLoss()
        {
            var root = Context();
            AddJournal(root, Day(2023, 5, 10), "1 C 300", "3 D 100", "2 D 200");
            // Not counted: dated in the year, posted, a system closing entry.
            AddJournal(root, Day(2023, 7, 1), "1 C 1000", "2 D 1000");
            // Status 1 instead of SaveAsDraft keeps this journal out of the total although it is
            // dated before the year.
            AddJournal(root, Day(2023, 5, 10), null, (JStatus) 1, "1 C 1000", "2 D 1000");
            // Tied to a system event, this draft journal is skipped even though it is dated before
            // the year.
            AddJournal(root, Day(2023, 6, 30), Event(9, Day(2023, 6, 30), true), JStatus.SaveAsDraft, "1 D 1000", "10 C 1000");

            var adjustment = Assert.Single(Saved(Run(root)));

            Assert.Equal(Day(2023, 7, 1), adjustment.DateOccurred);
            Assert.True(adjustment.IsSystem);
            Assert.Equal("10 D 200, 20 C 200", Lines(adjustment));
        }

        /// <summary>
        /// A 500 credit and a 500 debit on sales net to zero, so neither visitor saves an event.
        /// </summary>
        [Fact]
        public void JournalsThatCancelOutPostNothing()
        {
            var root = Context();
            AddJournal(root, Day(2023, 1, 5), "1 C 500", "2 D 500");
            AddJournal(root, Day(2023, 2, 5), "1 D 500", "2 C 500");

            Assert.Empty(Saved(Run(root)));
            Assert.Empty(Saved(Run(root, true)));
        }

        /// <summary>
        /// The new journal nets 80 - 30 = 50 of profit, which is added to the cached 1000 to make
        /// 1050. The distribution of the same 30 June is rescaled by the 60/40 split to 630 and
        /// 420, and both are saved in that order.
        /// </summary>
        [Fact]
        public void CachedAdjustmentIsAmendedAndTheSameDayDistributionUpdated()
        {
            var root = Context();
            var adjustment = Event(1, Day(2023, 6, 30), true, "10 D 1000", "20 C 1000");
            var distribution = Event(2, Day(2023, 6, 30), true, "20 D 1000", "21 C 600", "22 C 400");
            root.Context[ScopedValues.CachedTransactionList] = new List<ISAPIGeneralAccountingEvent> { adjustment };
            root.Context[ScopedValues.ProfitSplitDistributionTransactionList] = new List<ISAPIGeneralAccountingEvent> { distribution };
            root.Context[ScopedValues.ProfitSplits] = new List<IProfitSplit> { Split(ProfitSplitCompanyType.None) };
            AddJournal(root, Day(2023, 3, 1), "1 C 80", "3 D 30", "2 D 50");

            Assert.Equal(new[] { adjustment, distribution }, Saved(Run(root)));
            Assert.Equal("10 D 1050, 20 C 1050", Lines(adjustment));
            Assert.Equal("20 D 1050, 21 C 630, 22 C 420", Lines(distribution));
        }

        /// <summary>
        /// The distribution is dated 1 July while the cached adjustment is dated 30 June, so only
        /// the adjustment is saved and the distribution keeps its lines.
        /// </summary>
        [Fact]
        public void DistributionOfAnotherDayIsLeftAlone()
        {
            var root = Context();
            var distribution = Event(2, Day(2023, 7, 1), true, "20 D 1000", "21 C 600", "22 C 400");
            root.Context[ScopedValues.CachedTransactionList] = new List<ISAPIGeneralAccountingEvent> { Event(1, Day(2023, 6, 30), true, "10 D 1000", "20 C 1000") };
            root.Context[ScopedValues.ProfitSplitDistributionTransactionList] = new List<ISAPIGeneralAccountingEvent> { distribution };
            root.Context[ScopedValues.ProfitSplits] = new List<IProfitSplit> { Split(ProfitSplitCompanyType.None) };
            AddJournal(root, Day(2023, 3, 1), "1 C 50", "2 D 50");

            Assert.Single(Saved(Run(root)));
            Assert.Equal("20 D 1000, 21 C 600, 22 C 400", Lines(distribution));
        }

        /// <summary>
        /// With no retained-earnings setting, the visitor throws HuxleyDataException when it comes
        /// to amend the cached adjustment and its distribution.
        /// </summary>
        [Fact]
        public void MissingRetainedEarningsSettingThrows()
        {
            var root = Context(withRetainedEarnings: false);
            root.Context[ScopedValues.CachedTransactionList] = new List<ISAPIGeneralAccountingEvent> { Event(1, Day(2023, 6, 30), true, "10 D 1000", "20 C 1000") };
            root.Context[ScopedValues.ProfitSplitDistributionTransactionList] = new List<ISAPIGeneralAccountingEvent> { Event(2, Day(2023, 6, 30), true, "20 D 1000") };
            root.Context[ScopedValues.ProfitSplits] = new List<IProfitSplit> { Split(ProfitSplitCompanyType.None) };
            AddJournal(root, Day(2023, 3, 1), "1 C 50", "2 D 50");

            Assert.Throws<HuxleyDataException>(() => Run(root));
        }

        /// <summary>
        /// Each closing covers the days after the next older closing up to and including its own
        /// date.
        /// </summary>
        [Fact]
        public void BulkAmendsTheClosingWhoseWindowEachAdjustmentFallsIn()
        {
            var root = Context();
            var newer = Event(1, Day(2022, 6, 30), true, "10 D 1000", "20 C 1000");
            var older = Event(2, Day(2021, 6, 30), true, "10 D 500", "20 C 500");
            var distribution = Event(3, Day(2022, 6, 30), true, "20 D 1000", "21 C 600", "22 C 400");
            root.Context[ScopedValues.EndOfYearTransactions] = new List<ISAPIGeneralAccountingEvent> { newer, older };
            root.Context[ScopedValues.ProfitAndLossDistributionTransactions] = new List<ISAPIGeneralAccountingEvent> { distribution, Event(0, Day(2022, 6, 30), true, "20 D 1") };
            root.Context[ScopedValues.ProfitSplits] = new List<IProfitSplit> { Split(ProfitSplitCompanyType.CompanyOriginal, 2022) };
            // Newer window (1 Jul 2021 to 30 Jun 2022): 70 - 20 = 50; older window (back to the
            // start of time): 30, its closing date included.
            AddJournal(root, Day(2022, 6, 30), "1 C 70", "2 D 70");
            AddJournal(root, Day(2021, 7, 1), "3 D 20", "2 C 20");
            AddJournal(root, Day(2021, 6, 30), "1 C 30", "2 D 30");
            // This journal falls in the older window but nets 10 credit against 10 debit to zero,
            // so the older closing grows by 30 only: 500 + 30 = 530.
            AddJournal(root, Day(2019, 1, 1), "1 C 10", "3 D 10");

            // Saved in the order newer closing, its distribution, then older closing. Event 0,
            // though dated the same day, is not among the saved events.
            Assert.Equal(new[] { newer, distribution, older }, Saved(Run(root, true)));
            Assert.Equal("10 D 1050, 20 C 1050", Lines(newer));
            Assert.Equal("20 D 1050, 21 C 630, 22 C 420", Lines(distribution));
            Assert.Equal("10 D 530, 20 C 530", Lines(older));
        }

        /// <summary>
        /// Both journals fall after the only closing on 30 June 2022, so the closing is untouched.
        /// Their net of 70 + 30 - 60 = 40 is posted on 1 July 2023 from current earnings 10, split
        /// 60/40 to partner accounts 21 and 22 as 24 and 16.
        /// </summary>
        [Fact]
        public void BulkPostsAdjustmentsOutsideEveryWindowAsOneSplitAdjustment()
        {
            var root = Context();
            var closing = Event(1, Day(2022, 6, 30), true, "10 D 1000", "20 C 1000");
            root.Context[ScopedValues.EndOfYearTransactions] = new List<ISAPIGeneralAccountingEvent> { closing };
            root.Context[ScopedValues.ProfitSplits] = new List<IProfitSplit> { Split(ProfitSplitCompanyType.CompanyOriginal) };
            AddJournal(root, Day(2022, 8, 1), "1 C 70", "2 D 70");
            AddJournal(root, Day(2023, 6, 1), "1 C 30", "3 D 60", "2 C 30");

            var saved = Saved(Run(root, true));

            Assert.Equal("10 D 1000, 20 C 1000", Lines(closing));
            var adjustment = Assert.Single(saved);
            Assert.Equal(Day(2023, 7, 1), adjustment.DateOccurred);
            Assert.Equal("10 D 40, 21 C 24, 22 C 16", Lines(adjustment));
        }

        /// <summary>
        /// The journal tied to the closing event itself is skipped, and only the 25 from the
        /// journal tied to non-system event 5 is added, giving 1025. No distribution list is
        /// filled, so only the closing is saved.
        /// </summary>
        [Fact]
        public void BulkDoesNotCountSystemClosingEntries()
        {
            var root = Context();
            var closing = Event(1, Day(2022, 6, 30), true, "10 D 1000", "20 C 1000");
            root.Context[ScopedValues.EndOfYearTransactions] = new List<ISAPIGeneralAccountingEvent> { closing };
            AddJournal(root, Day(2022, 6, 30), closing, JStatus.SaveAsDraft, "1 D 1000", "10 C 1000");
            AddJournal(root, Day(2022, 5, 1), Event(5, Day(2022, 5, 1), false), JStatus.SaveAsDraft, "1 C 25", "2 D 25");

            Assert.Equal(new[] { closing }, Saved(Run(root, true)));
            Assert.Equal("10 D 1025, 20 C 1025", Lines(closing));
        }
    }
}
