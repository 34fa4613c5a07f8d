/*
 * PostEndOfYearAdjustment reads the default account settings from the context tree and resolves
 * both earnings account ids through AccountId, which throws before anything is added if either id
 * is missing. Every line is built through NewLine. The amount is divided by giving ProfitSplitter
 * one IHaveProfitSplit per qualifying allocation, then reading each one's CurrentBalance back as
 * that allocation's credit. Only after all lines exist is the single save operation added to the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.CommonLedger;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.BusinessLayer.Utilities;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.System
{
    public class StartNewFinancialYearService
    {
        /// <summary>
        /// Adds to the context tree the save of a new system general accounting event dated date that
        /// moves amount (profit positive) from the default current earnings account (debit) to
        /// retained earnings (credit). With a profit split, each allocation having both accounts gets
        /// its share, by the split in force at transactionDate, on its retained earnings account,
        /// and the default retained earnings account keeps what is left.
        /// </summary>
        public void PostEndOfYearAdjustment(Tree<IBusinessOperation> context, DateTime date, decimal amount, IProfitSplit profitSplit, DateTime? transactionDate)
        {
            var settings = context.GetDefaultAccountSettings();
            var currentEarningsAccountId = AccountId(settings, DefaultAccountSettingType.CurrentEarnings, "Current Earnings account id not found");
            var retainedEarningsAccountId = AccountId(settings, DefaultAccountSettingType.RetainedEarnings, "Retained Earnings account id not found");

            // The debit carries the full amount, and the credits below always sum to it: the
            // shares plus a remainder of amount minus their total. For example, 1000 with shares
            // of 300 and 200 gives credits of 300, 200 and 500.
            var lines = new List<ISAPIGeneralAccountingEventLine> { NewLine(currentEarningsAccountId, amount, false) };

            // A null profit split gives no allocations, and allocations lacking either account id
            // are left out and get no line.
            var allocations = profitSplit?.ProfitSplitAllocations
                .Where(a => a.CurrentEarningsAccountRecordId.HasValue && a.RetainedEarningsAccountRecordId.HasValue).ToList() ?? new List<IProfitSplitAllocation>();
            // One share per kept allocation, in the same order, so shares[i] belongs to
            // allocations[i]; AccountRecordId is set through dynamic because the interface only
            // exposes a getter.
            var shares = allocations.Select(a =>
            {
                var share = ARLiveDynamicType<IHaveProfitSplit>.NewInstance();
                ((dynamic) share).AccountRecordId = a.CurrentEarningsAccountRecordId.Value;
                return share;
            }).ToList();
            // A null transactionDate becomes default(DateTime); the shares' CurrentBalance values
            // after this call are used as the allocation amounts.
            new ProfitSplitter<IHaveProfitSplit>(context, shares).Apply(amount, transactionDate ?? default(DateTime));
            for (var i = 0; i < allocations.Count; i++)
                lines.Add(NewLine(allocations[i].RetainedEarningsAccountRecordId.Value, shares[i].CurrentBalance, true));

            var rest = amount - shares.Sum(s => s.CurrentBalance);
            // Added when something is left, and always when there are no allocations, so a zero
            // amount with no split still yields a credit line of 0. With allocations that take
            // everything, such as shares of 600 and 400 out of 1000, this line is omitted.
            if (rest != 0 || allocations.Count == 0)
                lines.Add(NewLine(retainedEarningsAccountId, rest, true));

            // Members are set at run time on the dynamic instance, which is then cast back for the
            // save operation.
            dynamic adjustment = ARLiveDynamicType<ISAPIGeneralAccountingEvent>.NewInstance();
            adjustment.DateOccurred = date;
            adjustment.IsSystem = true;
            adjustment.IsNew = true;
            adjustment.Lines = lines;
            context.AddChild(new SaveAggregateBusinessOperation<ISAPIGeneralAccountingEvent>((ISAPIGeneralAccountingEvent) adjustment));
        }

        /// <summary>
        /// Throws HuxleyDataException with EntityInvalid and the given message when the dictionary
        /// is null, lacks the type, maps it to null, or holds a null AccountId.
        /// </summary>
        private static int AccountId(IDictionary<DefaultAccountSettingType, IDefaultAccountSetting> settings, DefaultAccountSettingType type, string message)
        {
            if (settings == null || !settings.TryGetValue(type, out var setting) || setting?.AccountId == null)
                throw new HuxleyDataException(ExceptionCodes.EntityInvalid, message);

            return setting.AccountId.Value;
        }

        /// <summary>
        /// Wraps the amount in a new IMutableAmount and marks the line new; a negative amount, as
        /// for a loss, keeps its sign and the IsCredit flag it was given.
        /// </summary>
        private static ISAPIGeneralAccountingEventLine NewLine(int accountId, decimal amount, bool isCredit)
        {
            var value = ARLiveDynamicType<IMutableAmount>.NewInstance();
            value.Value = amount;
            dynamic line = ARLiveDynamicType<ISAPIGeneralAccountingEventLine>.NewInstance();
            line.AccountId = accountId;
            line.Amount = value;
            line.IsCredit = isCredit;
            line.IsNew = true;
            return line;
        }
    }
}
