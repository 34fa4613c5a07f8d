using System;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.QueryRepository.Utilities
{
    public enum ScopedValues
    {
        CachedTransactionList,
        ProfitSplitDistributionTransactionList,
        EndOfYearTransactions,
        ProfitAndLossDistributionTransactions,
        AccountingProperties,
        Accounts,
        DefaultAccountSettings,
        ProfitSplits
    }

    public static class ScopedValueExtensions
    {
        /// <summary>
        /// The value stored under the key in the node's Context; with inherit, a node without one
        /// asks its parents up to the root. When none is found, factory (if given) makes one and
        /// stores it on this node; otherwise defaultValue is returned.
        /// </summary>
        public static TValue GetScopedValue<TKey, TValue>(this Tree<IBusinessOperation> node, TKey key, bool inherit, Func<TValue> factory, TValue defaultValue)
        {
            for (var scope = node; scope != null; scope = inherit ? scope.Parent : null)
            {
                if (scope.Context.TryGetValue(key, out var value))
                    return (TValue) value;
            }

            if (factory == null)
                return defaultValue;

            var created = factory();
            node.Context[key] = created;
            return created;
        }
    }
}
