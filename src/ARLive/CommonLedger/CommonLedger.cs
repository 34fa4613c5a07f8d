using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.API.Extensions;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.CommonLedger
{
    public class ProfitSplitter<T> where T : IHaveProfitSplit
    {
        private readonly Tree<IBusinessOperation> _context;
        private readonly IEnumerable<T> _accounts;

        public ProfitSplitter(Tree<IBusinessOperation> context) : this(context, Enumerable.Empty<T>())
        {
        }

        public ProfitSplitter(Tree<IBusinessOperation> context, IEnumerable<T> accounts)
        {
            _context = context;
            _accounts = accounts;
        }

        /// <summary>
        /// The split of the latest financial year starting on or before the date, from the context's
        /// profit splits: a split stays in force until a later year's replaces it. Null when none.
        /// </summary>
        public IProfitSplit GetProfitSplit(DateTime date) =>
            _context.GetScopedValue<ScopedValues, IList<IProfitSplit>>(ScopedValues.ProfitSplits, true, null, null)?
                .Where(s => StartOfYear(s) <= date)
                .OrderByDescending(StartOfYear)
                .FirstOrDefault();

        /// <summary>
        /// Sets each account's CurrentBalance to the shares of the amount that the split in force at
        /// the date gives the allocations whose current earnings account it is; with no split the
        /// balances are left alone.
        /// </summary>
        public void Apply(decimal amount, DateTime date)
        {
            var profitSplit = GetProfitSplit(date);
            if (profitSplit == null)
                return;

            var shares = Split(profitSplit.ProfitSplitAllocations, amount);
            foreach (var account in _accounts)
                account.CurrentBalance = shares.Where(s => s.Key.CurrentEarningsAccountRecordId == account.AccountRecordId).Sum(s => s.Value);
        }

        // Percentage allocations take their percent of the amount; ratio allocations share the rest
        // by their values, the last one taking what rounding to cents leaves.
        private static IDictionary<IProfitSplitAllocation, decimal> Split(IList<IProfitSplitAllocation> allocations, decimal amount)
        {
            var shares = allocations.ToDictionary(a => a, a => a.AllocationType == ProfitSplitAllocationType.Percentage ? Cents(amount * a.AllocationValue / 100) : 0m);
            var ratios = allocations.Where(a => a.AllocationType == ProfitSplitAllocationType.Ratio).ToList();
            var totalRatio = ratios.Sum(a => a.AllocationValue);
            var rest = amount - shares.Values.Sum();
            for (var i = 0; i < ratios.Count && totalRatio != 0; i++)
            {
                shares[ratios[i]] = i == ratios.Count - 1
                    ? rest - ratios.Take(i).Sum(a => shares[a])
                    : Cents(rest * ratios[i].AllocationValue / totalRatio);
            }

            return shares;
        }

        private static decimal Cents(decimal value) => Math.Round(value, 2, MidpointRounding.AwayFromZero);

        private static DateTime StartOfYear(IProfitSplit profitSplit) =>
            AccountingPropertiesExtensions.StartOfFinancialYear(profitSplit.FiscalYear, profitSplit.LastFiscalMonth);
    }
}
