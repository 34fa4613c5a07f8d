/*
 * Collects the profit-and-loss effect of draft journal transactions dated before the current
 * financial year while a business-operation tree is visited, then posts it as an end-of-year
 * adjustment once the visit ends. BeforeStartingVisit keeps the root, each Apply call adds the
 * signed amount of a qualifying journal to a running total and keeps the earliest date, and
 * AfterFinishingVisit either raises the amounts on an existing end-of-year adjustment found in the
 * tree's scoped values, together with a same-day profit split distribution, or asks
 * StartNewFinancialYearService to post a new adjustment. The root must be stored before Apply
 * runs, since every lookup goes through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.System;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.CommonLedger;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.API.Extensions;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.BusinessLayer.Utilities;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class PreviousFinancialYearVisitor : ApplyVisitor<IBusinessOperation>
    {
        /// <summary>
        /// Set in BeforeStartingVisit and used by every later step, including AfterFinishingVisit,
        /// in place of the root that method is passed.
        /// </summary>
        private Tree<IBusinessOperation> _root;
        /// <summary>
        /// Running sum of the signed profit-and-loss amounts of all qualifying journals; zero means
        /// nothing is posted.
        /// </summary>
        private decimal _adjustmentAmount;
        /// <summary>
        /// Earliest DateOccurred among journals that changed the total; null until the first one
        /// does.
        /// </summary>
        private DateTime? _transactionDate;

        private GeneralAccountingService _generalAccountingService;

        protected GeneralAccountingService GeneralAccountingService
        {
            // Created on first use and then reused for every update this visitor makes.
            get { return _generalAccountingService ?? (_generalAccountingService = new GeneralAccountingService()); }
        }

        public override bool BeforeStartingVisit(Tree<IBusinessOperation> root)
        {
            _root = root;
            return base.BeforeStartingVisit(root);
        }

        public override void Apply(IBusinessOperation input)
        {
            if (!(input is SaveAggregateBusinessOperation<IJournalTransaction>))
                return;

            var journalTransaction = ((SaveAggregateBusinessOperation<IJournalTransaction>) input).Instance;

            var accountingProperties = _root.GetAccountingProperties<IAccountingPropertiesValidationProjection>();

            // Only journals dated before the start of the financial year, saved as draft and not
            // raised by a system general accounting event count; a business event that is not a
            // general accounting event, or is null, counts as non-system.
            if (!(journalTransaction.DateOccurred < accountingProperties.StartOfFinancialYear.Date &&
                journalTransaction.EntryStatus == JStatus.SaveAsDraft &&
                !((journalTransaction.BusinessEvent as ISAPIGeneralAccountingEvent)?.IsSystem ?? false)))
                return;

            var transactionAmount = GetTransactionProfitAndLossAmount(journalTransaction);
            // A journal touching no profit-and-loss account, or whose lines cancel out, leaves
            // both the total and the date unchanged.
            if (transactionAmount == 0)
                return;

            _adjustmentAmount += transactionAmount;
            // Keeps the earlier date: with day 2 stored, a journal on day 1 replaces it, while a
            // journal on day 5 leaves day 2 in place.
            _transactionDate = _transactionDate.HasValue && _transactionDate < journalTransaction.DateOccurred
                ? _transactionDate
                : journalTransaction.DateOccurred;
        }

        public override void AfterFinishingVisit(Tree<IBusinessOperation> root)
        {
            // A zero total, from no qualifying journals or from journals that cancel each other,
            // posts nothing; a nonzero total means Apply has also set _transactionDate.
            if (_adjustmentAmount == 0)
                return;

            UpdateOrCreateEndOfYearTransactions(_root, _transactionDate, _adjustmentAmount);
        }

        private decimal GetTransactionProfitAndLossAmount(IJournalTransaction journalTransaction)
        {
            var accounts = _root.GetAccounts();
            decimal transactionAmount = default(decimal);
            foreach (var journalLine in journalTransaction.JournalLines)
            {
                // Lines without an account id, or whose looked-up account is null or not a
                // profit-and-loss account, are skipped.
                var account = journalLine.AccountId != null ? accounts[journalLine.AccountId.Value] : null;
                if (account == null || !account.IsProfitAndLossAccount)
                    continue;

                var amount = journalLine.Amount.Value;
                // Credits count positive and debits negative: a credit of 200 and a debit of 50 on
                // profit-and-loss accounts give 150.
                var signedAmount = journalLine.IsCredit ? amount : -amount;
                transactionAmount += signedAmount;
            }

            return transactionAmount;
        }

        private void UpdateOrCreateEndOfYearTransactions(Tree<IBusinessOperation> context, DateTime? transactionDate, decimal transactionTotalAmount)
        {
            // Only the first cached general accounting event is treated as the existing
            // end-of-year adjustment; with none, a new adjustment is posted below.
            var endOfYearAdjustment = context.GetScopedValue<ScopedValues, IList<ISAPIGeneralAccountingEvent>>(ScopedValues.CachedTransactionList, true, null, null).FirstOrDefault();

            if (endOfYearAdjustment != null)
            {
                UpdateEndOfYearAdjustment(context, endOfYearAdjustment, transactionTotalAmount);
                // The distribution is updated after the adjustment, and only for the
                // existing-adjustment path; a newly posted adjustment gets no distribution update
                // here.
                UpdateProfitSplitDistribution(context, transactionDate, transactionTotalAmount, endOfYearAdjustment);
                return;
            }

            var service = new StartNewFinancialYearService();
            var accountingProperties = context.GetAccountingProperties();
            // With no date the profit split is looked up at default(DateTime), though from
            // AfterFinishingVisit the date is always set.
            var profitSplit = new ProfitSplitter<IHaveProfitSplit>(context).GetProfitSplit((transactionDate ?? default(DateTime)));
            service.PostEndOfYearAdjustment(context, accountingProperties.StartOfFinancialYear(), transactionTotalAmount, profitSplit, transactionDate);
        }

        private void UpdateEndOfYearAdjustment(Tree<IBusinessOperation> context, ISAPIGeneralAccountingEvent adjustmentEvent, decimal transactionTotalAmount)
        {
            if (adjustmentEvent == null)
                return;

            // The clone keeps the amounts before the change so UpdateItem receives both the
            // changed event and its prior state.
            var originalEndOfYearAdjustmentTransaction = (ISAPIGeneralAccountingEvent) adjustmentEvent.CloneObject();

            // Every line is raised by the same total whatever its side: lines of 1000 and 1000
            // with a total of 150 become 1150 and 1150.
            adjustmentEvent.Lines.ForEach(x => x.Amount.Value = x.Amount.Value + transactionTotalAmount);

            GeneralAccountingService
                .UpdateItem(context, adjustmentEvent, originalEndOfYearAdjustmentTransaction);
        }

        private void UpdateProfitSplitDistribution(Tree<IBusinessOperation> context, DateTime? transactionDate, decimal transactionTotalAmount, ISAPIGeneralAccountingEvent endOfYearAdjustment)
        {
            if (endOfYearAdjustment == null)
                return;

            var profitSplitDistribution = context.GetScopedValue<ScopedValues, IList<ISAPIGeneralAccountingEvent>>(ScopedValues.ProfitSplitDistributionTransactionList, true, null, null).ToList()
                .FirstOrDefault();

            // A distribution dated on a different day from the adjustment, compared by date part
            // only, is left untouched.
            if (profitSplitDistribution == null || endOfYearAdjustment.DateOccurred.Date != profitSplitDistribution.DateOccurred.Date)
                return;

            // The event returned by the generator is the same object as profitSplitDistribution,
            // so the copy is taken before it changes the amounts.
            var originalProfitSplitDistribution = (ISAPIGeneralAccountingEvent) profitSplitDistribution.CloneObject();

            var updatedProfitSplitDistribution =
                GenerateProfitSplitDistribution(context, transactionDate, profitSplitDistribution, transactionTotalAmount);

            // Null means no date, no profit split, or an original-company split, and then nothing
            // is updated.
            if (updatedProfitSplitDistribution == null)
                return;

            GeneralAccountingService.UpdateItem(context, updatedProfitSplitDistribution, originalProfitSplitDistribution);
        }

        private ISAPIGeneralAccountingEvent GenerateProfitSplitDistribution(Tree<IBusinessOperation> context, DateTime? transactionDate,
            ISAPIGeneralAccountingEvent profitAndLossDistribution, decimal transactionTotalAmount)
        {
            var profitSplitter = new ProfitSplitter<IHaveProfitSplit>(context);
            if (transactionDate == null)
            {
                return null;
            }

            var profitSplit = profitSplitter.GetProfitSplit(transactionDate.Value);
            if (profitSplit == null || profitSplit.CompanyType == ProfitSplitCompanyType.CompanyOriginal)
            {
                return null;
            }

            var defaultAccountSettings = context.GetDefaultAccountSettings();
            // A missing setting and a setting without an account id raise the same exception,
            // which propagates out of the visit.
            if (!defaultAccountSettings.ContainsKey(DefaultAccountSettingType.RetainedEarnings))
            {
                throw new HuxleyDataException(ExceptionCodes.EntityInvalid, "Retained Earnings account id not found");
            }

            var defaultRetainedEarningsAccount = defaultAccountSettings[DefaultAccountSettingType.RetainedEarnings];
            if (defaultRetainedEarningsAccount?.AccountId == null)
            {
                throw new HuxleyDataException(ExceptionCodes.EntityInvalid, "Retained Earnings account id not found");
            }

            var retainedEarningsAccountId = defaultRetainedEarningsAccount.AccountId.Value;
            var updatedDistribution = CreatedAdjustmentForProfitSplit(context, profitSplit, transactionTotalAmount, transactionDate, profitAndLossDistribution);

            var retainedEarningsLine =
                updatedDistribution.Lines.FirstOrDefault(x =>
                    x.AccountId == retainedEarningsAccountId);
            if (retainedEarningsLine != null)
            {
                // After the per-allocation shares are added, the default retained earnings line
                // also gets the full total; if it is also an allocation's retained earnings
                // account, that line receives both.
                retainedEarningsLine.Amount.Value += transactionTotalAmount;
            }

            return updatedDistribution;
        }

        private static ISAPIGeneralAccountingEvent CreatedAdjustmentForProfitSplit(Tree<IBusinessOperation> context, IProfitSplit profitSplit, decimal amount, DateTime? transactionDate, ISAPIGeneralAccountingEvent profitAndLossDistribution)
        {
            // Changes the passed distribution in place and returns the same instance; no new event
            // is created.
            // Allocations missing either a current earnings or a retained earnings account are
            // dropped before splitting.
            var allocations = profitSplit.ProfitSplitAllocations
                .Where(a => a.CurrentEarningsAccountRecordId.HasValue && a.RetainedEarningsAccountRecordId.HasValue).ToList();
            var currentEarningsAccounts = GetCurrentEarningAccountsWithProfitSplitApplied(context, allocations, amount, transactionDate);
            foreach (var allocation in allocations)
            {
                // First always finds a match because the accounts were built from this same
                // allocation list; the CurrentBalance read after ProfitSplitter.Apply is what gets
                // added to the matching retained earnings line.
                var profitSplitAmountFromCurrentEarnings = currentEarningsAccounts.First(a => a.AccountRecordId == allocation.CurrentEarningsAccountRecordId).CurrentBalance;
                var generalAccountingEventRetainedEarningsLine =
                    profitAndLossDistribution.Lines.FirstOrDefault(x =>
                        x.AccountId == allocation.RetainedEarningsAccountRecordId);
                // Allocations whose retained earnings account has no line in the distribution add
                // nothing.
                if (generalAccountingEventRetainedEarningsLine != null)
                {
                    generalAccountingEventRetainedEarningsLine.Amount.Value += profitSplitAmountFromCurrentEarnings;
                }
            }

            return profitAndLossDistribution;
        }

        private static IList<IHaveProfitSplit> GetCurrentEarningAccountsWithProfitSplitApplied(Tree<IBusinessOperation> context, IEnumerable<IProfitSplitAllocation> allocations, decimal amount, DateTime? transactionDate)
        {
            var currentEarningsAccounts = allocations.Select(a =>
            {
                // Builds one blank dynamic account per allocation carrying only its current
                // earnings record id; GetValueOrDefault never falls back here, since the
                // allocations were filtered to have that id.
                var currentEarningsAccount = ARLiveDynamicType<IHaveProfitSplit>.NewInstance();
                ((dynamic) currentEarningsAccount).AccountRecordId = a.CurrentEarningsAccountRecordId.GetValueOrDefault();
                return currentEarningsAccount;
            }).ToList();

            var profitSplitter = new ProfitSplitter<IHaveProfitSplit>(context, currentEarningsAccounts);

            // The list given to the constructor is returned after Apply, and the caller reads
            // CurrentBalance from these same objects.
            profitSplitter.Apply(amount, transactionDate ?? default(DateTime));
            return currentEarningsAccounts;
        }
    }
}
