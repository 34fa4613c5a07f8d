using System;

namespace VALNEVIK.Huxley.API.Entities
{
    public enum AccountType { Asset, Liability, Equity, Income, CostOfSales, Expense, OtherIncome, OtherExpense }
    public enum AccountSubType { None, Bank, AccountsReceivable, OtherCurrentAsset, FixedAsset, OtherAsset, CreditCard, AccountsPayable, OtherCurrentLiability, LongTermLiability, OtherLiability }

    public interface IAccount
    {
        int Id { get; }
        string AccountName { get; }
        string Identifier { get; }
        AccountType AccountType { get; }
        AccountSubType SubType { get; }
        bool IsVisible { get; }
        DateTime? LastReconcileDate { get; }
    }

    public interface IIntCompanyPreferences
    {
        bool LockPeriods { get; }
        DateTime? LockDate { get; }
    }
}
