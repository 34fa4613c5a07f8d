/*
 * Each reader asks the operation tree for one ScopedValues key, always with the same three
 * trailing arguments, and returns the stored object typed for the caller. All three are extension
 * methods, so they read as context.GetAccounts() and similar on any Tree<IBusinessOperation>.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.QueryRepository.Utilities;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.Huxley.BusinessLayer.Utilities
{
    /// <summary>
    /// Readers of the company file's context that the host stores in the tree's Context under the
    /// ScopedValues keys.
    /// </summary>
    public static class ContextExtensions
    {
        /// <summary>
        /// Fixes T to IAccountingProperties and delegates to the generic overload below.
        /// </summary>
        public static IAccountingProperties GetAccountingProperties(this Tree<IBusinessOperation> context) =>
            context.GetAccountingProperties<IAccountingProperties>();

        /// <summary>
        /// Reads the value as object, then applies an explicit (T) cast. A stored object of another
        /// type throws InvalidCastException, and a null value throws NullReferenceException when T
        /// is a non-nullable value type.
        /// </summary>
        public static T GetAccountingProperties<T>(this Tree<IBusinessOperation> context) =>
            (T) context.GetScopedValue<ScopedValues, object>(ScopedValues.AccountingProperties, true, null, null);

        public static IDictionary<int, IAccountProjection> GetAccounts(this Tree<IBusinessOperation> context) =>
            context.GetScopedValue<ScopedValues, IDictionary<int, IAccountProjection>>(ScopedValues.Accounts, true, null, null);

        public static IDictionary<DefaultAccountSettingType, IDefaultAccountSetting> GetDefaultAccountSettings(this Tree<IBusinessOperation> context) =>
            context.GetScopedValue<ScopedValues, IDictionary<DefaultAccountSettingType, IDefaultAccountSetting>>(ScopedValues.DefaultAccountSettings, true, null, null);
    }
}
