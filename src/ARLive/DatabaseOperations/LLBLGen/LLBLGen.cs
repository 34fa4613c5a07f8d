/*
 * Declares positional records for database commands, and key interfaces that some commands use to
 * point at rows. Each record only carries data: values together with a single id, an id array, a
 * key array, or an entity or projection. Record equality compares members one by one, but arrays
 * and lists compare by reference, so two commands built from arrays with equal contents are not
 * equal. Keys name rows by combinations of account, job, item, card or payroll ids, often with a
 * year and month.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.MSuper;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    // The database commands the mappers produce; each holds the values and keys it was given.
    public record NullDatabaseCommandOperation : IDatabaseCommandOperation;
    /// <summary>
    /// Has no members, so under record equality every instance equals every other.
    /// </summary>
    public record EditAggregateDatabaseOperation : IDatabaseCommandOperation;
    /// <summary>
    /// Equality compares Entity with the default comparer for T, so a class entity that does not
    /// override Equals compares by reference.
    /// </summary>
    public record SaveEntityOperation<T>(T Entity) : IDatabaseCommandOperation;
    public record DeleteAggregateOperation<T>(T Entity) : IDatabaseCommandOperation;
    /// <summary>
    /// Holds the List it was given, and compares it by reference, so changes made to that list
    /// after construction show through the command.
    /// </summary>
    public record BulkDeleteAggregateOperation<T>(List<T> Entities) : IDatabaseCommandOperation;

    /// <summary>
    /// Each delete below carries a single int, named AccountId when it selects by account and Id
    /// when it selects a row by its own key.
    /// </summary>
    public record AccountBalanceDeleteByAccountDatabaseOperation(int AccountId) : IDatabaseCommandOperation;
    public record AccountBankDetailDeleteByAccountDatabaseOperation(int AccountId) : IDatabaseCommandOperation;
    public record AccountBankDetailDeleteDatabaseOperation(int Id) : IDatabaseCommandOperation;
    public record AccountBudgetDeleteByAccountDatabaseOperation(int AccountId) : IDatabaseCommandOperation;
    public record AccountIdetifierSequenceDeleteDatabaseOperation(int Id) : IDatabaseCommandOperation;
    public record AccountRegisterDeleteByAccountDatabaseOperation(int AccountId) : IDatabaseCommandOperation;
    public record BankFeedCategorySuggestionDismissalDeleteByAccountDatabaseOperation(int AccountId) : IDatabaseCommandOperation;
    public record BankingDetailsDeleteByAccountDatabaseOperation(int AccountId) : IDatabaseCommandOperation;
    public record PayRunDocumentDeleteEntityOperationByFilter(int PayRunDocumentId) : IDatabaseCommandOperation;
    public record SequenceNumberDeleteDatabaseOperation(int Id) : IDatabaseCommandOperation;
    public record MarkTransactionJournalAsSystemDeletedDatabaseOperation(int JournalTransactionId) : IDatabaseCommandOperation;

    /// <summary>
    /// These carry int arrays, which record equality compares by reference, so two commands over
    /// the same ids are equal only when they share one array instance.
    /// </summary>
    public record BusinessEventDeleteByRecordIdDatabaseOperation(int[] RecordIds) : IDatabaseCommandOperation;
    public record DeleteBusinessEventLineByBusinessEventIdsDatabaseOperation(int[] BusinessEventIds) : IDatabaseCommandOperation;
    public record DeleteEventPropertyByBusinessEventIdsDatabaseOperation(int[] BusinessEventIds) : IDatabaseCommandOperation;
    public record DeleteBankFeedRecordSuggestionDismissalByBusinessEventIdsDatabaseOperation(int[] BusinessEventIds) : IDatabaseCommandOperation;
    public record DeleteEventPropertyByIdsDatabaseOperation(int[] Ids) : IDatabaseCommandOperation;
    public record DeleteTaxTransactionByRecordIdsDatabaseOperation(int[] RecordIds) : IDatabaseCommandOperation;
    public record DeleteTaxTransactionComponentByTaxTransactionIdsDatabaseOperation(int[] TaxTransactionIds) : IDatabaseCommandOperation;
    /// <summary>
    /// Takes the bank feed journal line projections themselves rather than an id array.
    /// </summary>
    public record DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdDatabaseOperation(IList<IBankFeedJournalLineProjection> BankFeedJournalLineProjections) : IDatabaseCommandOperation;

    /// <summary>
    /// One Amount goes with every id in Ids, so rows that need different amounts need separate
    /// commands; the foreign variant below has the same shape.
    /// </summary>
    public record AccountBalanceUpdateCurrentBalanceDatabaseOperation(decimal Amount, int[] Ids) : IDatabaseCommandOperation;
    public record AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation(decimal AmountForeign, int[] Ids) : IDatabaseCommandOperation;
    /// <summary>
    /// Unlike the two records above, it names one account and currency pair and carries both a
    /// foreign and a local delta.
    /// </summary>
    public record AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(decimal DeltaForeign, decimal DeltaLocal, int AccountId, int ForeignCurrencyId) : IDatabaseCommandOperation;
    public record AccountUpdateConversionOpeningBalanceDatabaseOperation(decimal Amount, int[] Ids) : IDatabaseCommandOperation;
    public record AccountUpdateLevelDatabaseOperation(int Id, int Level) : IDatabaseCommandOperation;
    /// <summary>
    /// ParentAccountId is nullable, so null can be passed as the new parent.
    /// </summary>
    public record AccountUpdateParentIdDatabaseOperation(int Id, int? ParentAccountId) : IDatabaseCommandOperation;
    /// <summary>
    /// Carries Amount and Amount13Period as two separate figures for every id; the update variant
    /// below adds a unit count and takes register keys instead of ids.
    /// </summary>
    public record AccountRegisterResetBalanceDatabaseOperation(decimal Amount, decimal Amount13Period, int[] Ids) : IDatabaseCommandOperation;
    public record AccountRegisterUpdateBalanceDatabaseOperation(decimal Amount, decimal Amount13Period, decimal UnitCount, IAccountRegisterKey[] Keys) : IDatabaseCommandOperation;
    /// <summary>
    /// Carries a whole account register rather than separate amounts, together with the keys of the
    /// rows it applies to.
    /// </summary>
    public record AccountRegisterUpdateAllDatabaseOperation(IAccountRegister AccountRegister, IAccountRegisterKey[] Keys) : IDatabaseCommandOperation;
    /// <summary>
    /// The start-of-year update carries LastRolloverDate as well as RolloverReversalDate; the
    /// rollback below carries only the reversal date, and both dates are nullable in each.
    /// </summary>
    public record AccountingPropertiesUpdateStartOfFinancialYearDatabaseOperation(int CurrentFiscalYear, int LastFiscalMonth, DateTime? LastRolloverDate, DateTime? RolloverReversalDate) : IDatabaseCommandOperation;
    public record AccountingPropertiesUpdateRollbackFinancialYearDatabaseOperation(int CurrentFiscalYear, int LastFiscalMonth, DateTime? RolloverReversalDate) : IDatabaseCommandOperation;
    public record ActivitySlipUpdatePaidToEmployeeAmountDatabaseOperation(decimal PaidToEmployeeAmount, int[] Ids) : IDatabaseCommandOperation;
    public record TimesheetEntryUpdateHoursPaidDatabaseOperation(decimal HoursPaid, int[] Ids) : IDatabaseCommandOperation;
    public record EmployeePaymentEventLiabilityUpdateDatabaseOperation(bool IsLiabilityPaid, int Id) : IDatabaseCommandOperation;
    public record EmployeePaymentEventIsEditableUpdateDatabaseOperation(bool IsFinanciallyEditable, int Id) : IDatabaseCommandOperation;
    public record UpdateJournalLineClearedDatabaseOperation(bool Status, int[] JournalLineIds) : IDatabaseCommandOperation;
    public record RemoveReversalReferenceForBusinessEventDatabaseOperation(int Type, int[] BusinessEventIds) : IDatabaseCommandOperation;
    /// <summary>
    /// Picks events by a from and to date only, with no ids.
    /// </summary>
    public record BusinessEventMarkedNonEditableEventDatabaseOperation(DateTime FromDate, DateTime ToDate) : IDatabaseCommandOperation;
    public record BankFeedTransactionStatusUpdateDatabaseOperation(int Status, int[] BankFeedTransactionIds) : IDatabaseCommandOperation;
    /// <summary>
    /// Sales and purchase updates have the same shape: units, amount and cost of sales for the
    /// given item register keys.
    /// </summary>
    public record ItemRegisterUpdateSalesDatabaseOperation(decimal Units, decimal Amount, decimal CostOfSales, IItemRegisterKey[] Keys) : IDatabaseCommandOperation;
    public record ItemRegisterUpdatePurchaseDatabaseOperation(decimal Units, decimal Amount, decimal CostOfSales, IItemRegisterKey[] Keys) : IDatabaseCommandOperation;
    public record JobBalanceUpdateCurrentBalanceDatabaseOperation(decimal CurrentBalanceDelta, IJobBalanceKey[] Keys) : IDatabaseCommandOperation;
    /// <summary>
    /// Register commands key by account, job, year and month, while the cache commands below key by
    /// job alone; each one carries a value and its 13-period figure.
    /// </summary>
    public record JobRegisterUpdateCostDatabaseOperation(decimal Cost, decimal Cost13Period, IJobRegisterKey[] Keys) : IDatabaseCommandOperation;
    public record JobRegisterUpdateExpenseDatabaseOperation(decimal Expense, decimal Expense13Period, IJobRegisterKey[] Keys) : IDatabaseCommandOperation;
    public record JobRegisterUpdateIncomeDatabaseOperation(decimal Income, decimal Income13Period, IJobRegisterKey[] Keys) : IDatabaseCommandOperation;
    public record JobCacheUpdateCostDatabaseOperation(decimal Cost, decimal Cost13Period, IJobCacheKey[] Keys) : IDatabaseCommandOperation;
    public record JobCacheUpdateExpenseDatabaseOperation(decimal Expense, decimal Expense13Period, IJobCacheKey[] Keys) : IDatabaseCommandOperation;
    public record JobCacheUpdateIncomeDatabaseOperation(decimal Income, decimal Income13Period, IJobCacheKey[] Keys) : IDatabaseCommandOperation;
    /// <summary>
    /// Both dates are nullable; the history counts are ints carried beside the balance and the
    /// highest invoice amount.
    /// </summary>
    public record CardBalanceAndHistoryUpdateDatabaseOperation(decimal BalanceAmount, decimal HighestInvoiceAmount, DateTime? TransactionDate, DateTime? PaymentDate,
        int HistoryTotalNumberPaid, int HistoryTotalDaysToPay, ICardBalanceAndHistoryKey[] Keys) : IDatabaseCommandOperation;
    public record CardBalanceForeignUpdateDatabaseOperation(decimal DeltaForeign, decimal DeltaLocal, int CardId, int ForeignCurrencyId) : IDatabaseCommandOperation;
    public record CardRegisterUpdateActivityDatabaseOperation(decimal Activity, ICardRegisterKey[] Keys) : IDatabaseCommandOperation;
    public record ChangeCategoryTrackingStateDatabaseOperation(bool State) : IDatabaseCommandOperation;
    public record EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation(decimal CarryOver, IEmployeePayrollDetailsEntitlementAccrualKey[] Keys) : IDatabaseCommandOperation;
    public record EmployeePayrollDetailLineUpdatePayrollCategoryDatabaseOperation(IEmployeePayrollDetailLineKey[] Keys) : IDatabaseCommandOperation;
    public record EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(decimal Amount, IEmployeePayrollCategoryRegisterKey[] Keys) : IDatabaseCommandOperation;
    /// <summary>
    /// Company properties are named by a string Key, with an int or bool value depending on the
    /// record.
    /// </summary>
    public record UpdateCompanyPropertyIntDatabaseOperation(string Key, int Value) : IDatabaseCommandOperation;
    public record UpdateCompanyPropertyBoolDatabaseOperation(string Key, bool Value) : IDatabaseCommandOperation;
    public record InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(decimal UnitAmount, decimal UnitCount, IInventoriedItemKey[] Keys) : IDatabaseCommandOperation;
    public record PurchaseItemUpdateLastPurchasedPriceDatabaseOperation(decimal Amount, int[] Ids) : IDatabaseCommandOperation;
    /// <summary>
    /// Names one pool by Id and carries ChangeCtr bytes as given, together with the quantity and
    /// the closed flag.
    /// </summary>
    public record UpdateInventoryPoolDatabaseOperation(int Id, byte[] ChangeCtr, decimal Quantity, bool IsClosed) : IDatabaseCommandOperation;
    /// <summary>
    /// Every schedule field except Id is nullable, so null can be passed for any of them.
    /// </summary>
    public record ScheduleUpdateDatabaseOperation(int Id, DateTime? NextDue, DateTime? NextDue2, DateTime? LastDue, int? RemainingTimes) : IDatabaseCommandOperation;
    /// <summary>
    /// One LastNumber goes with every id listed.
    /// </summary>
    public record SequenceNumberUpdateLastNumberDatabaseOperation(int LastNumber, int[] Ids) : IDatabaseCommandOperation;
    /// <summary>
    /// Carries the whole super batch payment, as the matching business operation does.
    /// </summary>
    public record SuperPortalEventInfoUpdateDatabaseOperation(ISuperBatchPayment SuperBatchPayment) : IDatabaseCommandOperation;
    /// <summary>
    /// These take the company settings row id as an int, where the business operations for the same
    /// updates carry the whole settings projection.
    /// </summary>
    public record UpdateCompanySettingsRegisteredForSuperDatabaseOperation(int CompanySettingsId, int LiveSuperRegistrationStatus) : IDatabaseCommandOperation;
    public record UpdateCompanySettingsSuperServiceStatusDatabaseOperation(int CompanySettingsId, int LiveSuperServiceAvailabilityStatus) : IDatabaseCommandOperation;
    public record UpdateCompanySettingsSmartBillsLastRequestDatabaseOperation(int CompanySettingsId, DateTime SmartBillsLastRequest) : IDatabaseCommandOperation;
    /// <summary>
    /// Has no members; its type alone names the update.
    /// </summary>
    public record UpdateSuperannuationFundIsPaySuperFundDatabaseOperation : IDatabaseCommandOperation;

    // Keys of the rows a command updates; the mappers fill them through ARLiveDynamicType.
    public interface IAccountRegisterKey
    {
        /// <summary>
        /// Register keys pair one or two ids with a Year and Month.
        /// </summary>
        int AccountId { get; set; }
        int Year { get; set; }
        int Month { get; set; }
    }

    public interface IItemRegisterKey
    {
        int ItemId { get; set; }
        int Year { get; set; }
        int Month { get; set; }
    }

    /// <summary>
    /// Job balance is keyed by job and account, with no period.
    /// </summary>
    public interface IJobBalanceKey
    {
        int JobId { get; set; }
        int AccountId { get; set; }
    }

    public interface IJobRegisterKey
    {
        int AccountId { get; set; }
        int JobId { get; set; }
        int Year { get; set; }
        int Month { get; set; }
    }

    /// <summary>
    /// The job cache and card balance keys each hold a single id.
    /// </summary>
    public interface IJobCacheKey
    {
        int JobId { get; set; }
    }

    public interface ICardBalanceAndHistoryKey
    {
        int CardId { get; set; }
    }

    public interface ICardRegisterKey
    {
        int CardId { get; set; }
        int Year { get; set; }
        int Month { get; set; }
    }

    /// <summary>
    /// Keyed by PayrollYear rather than by year and month.
    /// </summary>
    public interface IEmployeePayrollDetailsEntitlementAccrualKey
    {
        int EmployeePayrollDetailsId { get; set; }
        int EntitlementPayrollCategoryId { get; set; }
        int PayrollYear { get; set; }
    }

    public interface IEmployeePayrollDetailLineKey
    {
        int EmployeePayrollDetailId { get; set; }
        int PayrollCategoryId { get; set; }
        /// <summary>
        /// The line type is a plain int within the key.
        /// </summary>
        int EmployeePayrollDetailsLineType { get; set; }
    }

    /// <summary>
    /// Unlike the other keys, its properties are get-only, so code holding only this interface can
    /// read them but not set them.
    /// </summary>
    public interface IEmployeePayrollCategoryRegisterKey
    {
        int EmployeeId { get; }
        int PayrollCategoryId { get; }
        int Year { get; }
        int Month { get; }
    }

    public interface IInventoriedItemKey
    {
        int ItemId { get; set; }
    }
}
