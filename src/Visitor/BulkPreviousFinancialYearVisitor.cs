/*
 * Finds journal transactions dated before the current financial year's start and adds their profit
 * and loss totals to the year-end entries they belong to. BeforeStartingVisit stores the tree
 * root, which Apply and the helpers later read for accounting properties, accounts and scoped
 * values. Apply records one Adjustment per qualifying transaction, and AfterFinishingVisit then
 * assigns each one to the closing window that contains its date. Each matched closing entry gets
 * the window's total added to every line, and that closing date's profit and loss distribution is
 * recalculated. Adjustments later than every closing are posted together as a new end-of-year
 * adjustment.
 */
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

using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class BulkPreviousFinancialYearVisitor : ApplyVisitor<IBusinessOperation>
    {
        /// <summary>
        /// Set in BeforeStartingVisit, so Apply and AfterFinishingVisit must run after it.
        /// </summary>
        private Tree<IBusinessOperation> _root;
        /// <summary>
        /// Stays null until a nonzero adjustment is found, so a null list means there is nothing to
        /// post.
        /// </summary>
        private List<Adjustment> _adjustmentList;
        private GeneralAccountingService _generalAccountingService;

        protected GeneralAccountingService GeneralAccountingService
        {
            // Created on first use and then reused for every update made during this visit.
            get { return _generalAccountingService ?? (_generalAccountingService = new GeneralAccountingService()); }
        }

        public override bool BeforeStartingVisit(Tree<IBusinessOperation> root)
        {
            _root = root;
            return base.BeforeStartingVisit(root);
        }

        public override void Apply(IBusinessOperation input)
        {
            var save = input as SaveAggregateBusinessOperation<IJournalTransaction>;
            if (save == null)
            {
                return;
            }

            var journalTransaction = save.Instance;
            var accounting = _root.GetAccountingProperties<IAccountingPropertiesValidationProjection>();
            // A null DateOccurred makes the comparison false, so undated transactions are skipped.
            var isBeforeClosingOfFinancialYear = journalTransaction.DateOccurred?.CompareTo(accounting.StartOfFinancialYear.Date) < 0;
            if (isBeforeClosingOfFinancialYear)
            {
                var generalAccountEvent = journalTransaction.BusinessEvent as ISAPIGeneralAccountingEvent;
                // A system general accounting event is taken to be a year-end entry, so these
                // entries never feed back into their own totals.
                var isClosingOfYear = generalAccountEvent != null && generalAccountEvent.IsSystem;
                if (isClosingOfYear)
                {
                    return;
                }
                // Counts only lines on profit and loss accounts, so a transaction that only moves
                // balance sheet accounts gives 0 and adds no adjustment.
                var transactionTotalAmount = GetTransactionProfitAndLossAmount(journalTransaction);
                if (transactionTotalAmount != 0)
                {
                    if (_adjustmentList == null)
                    {
                        _adjustmentList = new List<Adjustment>();
                    }
                    _adjustmentList.Add(new Adjustment { AdjustmentAmount = transactionTotalAmount, TransactionDate = journalTransaction.DateOccurred });
                }
            }
        }

        public override void AfterFinishingVisit(Tree<IBusinessOperation> root)
        {
            if (_adjustmentList != null && _adjustmentList.Count > 0)
            {
                UpdateOrCreateEndOfYearTransactions(_root);
            }
        }

        private decimal GetTransactionProfitAndLossAmount(IJournalTransaction journalTransaction)
        {
            var accounts = _root.GetAccounts();
            var transactionTotalAmount = default(decimal);

            foreach (var line in journalTransaction.JournalLines)
            {
                // A line with no account id, or whose account is not profit and loss, adds nothing
                // to the total.
                IAccountProjection account = line.AccountId != null ? accounts[line.AccountId.Value] : null;
                var isProfitLoss = account != null && account.IsProfitAndLossAccount;
                if (isProfitLoss)
                {
                    var amount = line.Amount.Value;
                    // Credits add and debits subtract: a 500 credit to income and a 200 debit to
                    // an expense give 300.
                    var debitOrCredit = line.IsCredit ? amount : -1 * amount;
                    transactionTotalAmount = transactionTotalAmount + debitOrCredit;
                }
            }
            return transactionTotalAmount;
        }

        private void UpdateOrCreateEndOfYearTransactions(Tree<IBusinessOperation> context)
        {
            var endOfYearTransactions =
                context.GetScopedValue<ScopedValues, IList<ISAPIGeneralAccountingEvent>>(ScopedValues.EndOfYearTransactions, true, null, null)?.ToList();
            List<Adjustment> adjustmentPendingResolve;

            if (endOfYearTransactions != null && endOfYearTransactions.Count > 0)
            {
                // Entry index + 1 is used as the previous closing, so the list is expected newest
                // first, and the oldest entry's window opens at DateTime.MinValue.
                for (var index = 0; index < endOfYearTransactions.Count; index++)
                {
                    var dateClosedFinancialYear = endOfYearTransactions[index].DateOccurred;
                    var lastDateClosedFinancialYear = DateTime.MinValue;
                    if (index + 1 < endOfYearTransactions.Count)
                    {
                        lastDateClosedFinancialYear = endOfYearTransactions[index + 1].DateOccurred;
                    }

                    // Each window runs from just after the earlier closing date up to and
                    // including this closing date. With closings C1 later than C2, an adjustment
                    // dated between them falls only under C1.
                    var adjustmentList =
                        _adjustmentList.Where(
                            a =>
                                !a.IsResoved &&
                                a.TransactionDate <= dateClosedFinancialYear &&
                                a.TransactionDate > lastDateClosedFinancialYear).ToList();

                    // Adjustments are marked resolved even when their sum is 0, which keeps them
                    // out of the pending group posted below.
                    foreach (var adjustment in adjustmentList)
                    {
                        adjustment.IsResoved = true;
                    }

                    var transactionTotalAmount = adjustmentList.Sum(a=>a.AdjustmentAmount);
                    if (transactionTotalAmount != 0)
                    {
                        // Adjustments of 100 and -40 in one window add 60 to each line of that
                        // closing entry, and 60 is then split through the distribution.
                        UpdateEndOfYearAdjustment(context, endOfYearTransactions[index], transactionTotalAmount);
                        UpdateProfitSplitDistribution(context, endOfYearTransactions[index].DateOccurred, transactionTotalAmount, endOfYearTransactions[index]);
                    }
                }
            }

            // Left unresolved are the adjustments later than the newest closing, or all of them
            // when no closing entries exist.
            adjustmentPendingResolve = _adjustmentList.Where(a => !a.IsResoved).ToList();
            if (adjustmentPendingResolve.Any())
            {
                var transactionTotalAmount = adjustmentPendingResolve.Sum(a => a.AdjustmentAmount);
                // The latest pending date chooses the profit split to apply, and it is also passed
                // to the posting call as the transaction date.
                var maxDate = adjustmentPendingResolve.Max(a => a.TransactionDate);
                var transactionDate = maxDate.HasValue ? maxDate.Value : DateTime.MinValue;
                if (transactionTotalAmount != 0)
                {
                    StartNewFinancialYearService startNewFinancialYearService = new StartNewFinancialYearService(); 
                    // Posts one new end-of-year adjustment at the start of the current financial
                    // year for the combined pending total.
                    startNewFinancialYearService.PostEndOfYearAdjustment(context, context.GetAccountingProperties().StartOfFinancialYear(), transactionTotalAmount, new ProfitSplitter<IHaveProfitSplit>(context).GetProfitSplit(transactionDate), transactionDate);
                }
            }
        }

        private void UpdateEndOfYearAdjustment(Tree<IBusinessOperation> context, ISAPIGeneralAccountingEvent adjustmentEvent,
            decimal transactionTotalAmount)
        {
            if (adjustmentEvent == null)
            {
                return;
            }
            // The clone holds the state before the change, and UpdateItem receives it together
            // with the changed event.
            var clone = (ISAPIGeneralAccountingEvent)adjustmentEvent.CloneObject();
            // Adds the same total to every line of the event, on the shared instance rather than
            // on the clone.
            adjustmentEvent.Lines.ForEach(x=>x.Amount.Value += transactionTotalAmount);

            GeneralAccountingService.UpdateItem(context, adjustmentEvent, clone);
        }

        private void UpdateProfitSplitDistribution(Tree<IBusinessOperation> context, DateTime? transactionDate, decimal transactionTotalAmount,
            ISAPIGeneralAccountingEvent endOfYearAdjustment)
        {
            if (endOfYearAdjustment == null)
            {
                return;
            }

            // Picks the distribution whose date is the same calendar day as the closing entry,
            // taking the one with the highest Id if several match.
            var profitAndLossDistribution =
                context.GetScopedValue<ScopedValues, IList<ISAPIGeneralAccountingEvent>>(ScopedValues.ProfitAndLossDistributionTransactions, true, null, null)
                    .Where(a => a.DateOccurred.Date == endOfYearAdjustment.DateOccurred.Date)
                    .OrderByDescending(a => a.Id).FirstOrDefault();

            if (profitAndLossDistribution == null || endOfYearAdjustment.DateOccurred.Date != profitAndLossDistribution.DateOccurred.Date)
            {
                return;
            }

            // The clone is taken before the generator changes the distribution in place.
            var clone = (ISAPIGeneralAccountingEvent)profitAndLossDistribution.CloneObject();
            var updatedDistribution = GenerateProfitSplitDistribution(context, transactionDate, profitAndLossDistribution, transactionTotalAmount);
            if (updatedDistribution == null)
            {
                return;
            }

            GeneralAccountingService.UpdateItem(context, updatedDistribution, clone);
        }

        /// <summary>
        /// Returns null, with no change, when there is no date or no profit split applies on that
        /// date; it throws when no retained earnings account is configured.
        /// </summary>
        private ISAPIGeneralAccountingEvent GenerateProfitSplitDistribution(Tree<IBusinessOperation> context,
            DateTime? transactionDate, ISAPIGeneralAccountingEvent profitAndLossDistribution, decimal transactionTotalAmount)
        {

            var profitSplitter = new ProfitSplitter<IHaveProfitSplit>(context);
            if (transactionDate == null)
            {
                return null;
            }
            var profitSplit = profitSplitter.GetProfitSplit(transactionDate.Value);
            if (profitSplit == null || profitSplit.CompanyType == ProfitSplitCompanyType.None)
            {
                return null;
            }

            var defaultSettings = context.GetDefaultAccountSettings();
            if (!defaultSettings.ContainsKey(DefaultAccountSettingType.RetainedEarnings))
            {
                throw new HuxleyDataException(ExceptionCodes.DataNotValidated, "Retained Earnings account id not found");
            }

            var retainedAccount = defaultSettings[DefaultAccountSettingType.RetainedEarnings];
            if (retainedAccount == null || !retainedAccount.AccountId.HasValue)
            {
                throw new HuxleyDataException(ExceptionCodes.DataNotValidated, "Retained Earnings account id not found");
            }

            var retainedEarningsAccountId = retainedAccount.AccountId.Value;
            
            // Adds each allocation's share to its own retained earnings line in the distribution,
            // then adds the full amount to the default retained earnings line when one exists.
            var updatedDistribution = CreatedAdjustmentForProfitSplit(context, profitSplit, transactionTotalAmount, transactionDate, profitAndLossDistribution);
            var retainedEarningsAccountEventLine = updatedDistribution.Lines.FirstOrDefault(x => x.AccountId == retainedEarningsAccountId);

            if (retainedEarningsAccountEventLine != null)
            {
                retainedEarningsAccountEventLine.Amount.Value += transactionTotalAmount;
            }

            return updatedDistribution;
        }

        private static ISAPIGeneralAccountingEvent CreatedAdjustmentForProfitSplit(Tree<IBusinessOperation> context, IProfitSplit profitSplit,
            decimal amount, DateTime? transactionDate, ISAPIGeneralAccountingEvent profitAndLossDistribution)
        {
            // Only allocations that name both a current earnings account and a retained earnings
            // account take part.
            var allocations = profitSplit.ProfitSplitAllocations
                .Where(a => a.CurrentEarningsAccountRecordId != null && a.RetainedEarningsAccountRecordId != null).ToList();

            var currentEarningsAccounts = GetCurrentEarningAccountsWithProfitSplitApplied(context, allocations, amount, transactionDate);

            foreach (var allocation in allocations)
            {
                // First always finds a match, because the balances were built from this same
                // allocation list.
                var currentBalance = currentEarningsAccounts.First(a => a.AccountRecordId == allocation.CurrentEarningsAccountRecordId).CurrentBalance;
                var adjustmentLine = profitAndLossDistribution.Lines.FirstOrDefault(x => x.AccountId == allocation.RetainedEarningsAccountRecordId);
                if (adjustmentLine != null)
                {
                    adjustmentLine.Amount.Value += currentBalance;
                }
            }
            // Returns the same distribution instance that was changed in place, not a copy.
            return profitAndLossDistribution;
        }

        /// <summary>
        /// Makes one blank dynamic record per allocation, holding only its current earnings account
        /// id, and runs the splitter over them for the amount and date. The caller then reads each
        /// record's CurrentBalance as that allocation's share.
        /// </summary>
        private static IList<IHaveProfitSplit> GetCurrentEarningAccountsWithProfitSplitApplied(Tree<IBusinessOperation> context,
            IEnumerable<IProfitSplitAllocation> allocations, decimal amount,
            DateTime? transactionDate)
        {
            var accounts = allocations.Select(a =>
            {
                var currentEarningsAccount = ARLiveDynamicType<IHaveProfitSplit>.NewInstance();
                ((dynamic)currentEarningsAccount).AccountRecordId = a.CurrentEarningsAccountRecordId.GetValueOrDefault();
                return currentEarningsAccount;
            }).ToList(); 
             
            var profitSplitter = new ProfitSplitter<IHaveProfitSplit>(context, accounts);
            profitSplitter.Apply(amount, transactionDate.GetValueOrDefault());
            
            return accounts;
        }
    }
}
