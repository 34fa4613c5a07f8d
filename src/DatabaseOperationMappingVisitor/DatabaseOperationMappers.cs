/*
 * Turns each kind of business operation into the database command that carries it out, through one
 * overload of AddDatabaseOperations per operation type. The C# rules for picking an overload
 * choose the method from the argument's type as the caller presents it; any operation with no
 * closer match falls to the IBusinessOperation overload, which returns a
 * NullDatabaseCommandOperation. Most overloads follow one of a few shapes: copy fields into a
 * database operation, wrap a single id or a key built with ARLiveDynamicType in a one-element
 * array, or map an aggregate to an LLBLGen entity with MapToEntity and wrap it in a save or delete
 * operation. No state is shared between calls, so the overloads can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.ARLive.BusinessOperations.BusinessOperations.SuperannuationCategory;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.DatabaseOperations.SuperannuationCategory;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Services.API.PayrollAU.Entities;
using VALNEVIK.ARLive.API.Entities;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.DatabaseOperationMappingVisitor {
  /// <summary>
  /// Static class with no fields: every overload is a pure factory that reads only its argument and
  /// builds a new operation object on each call.
  /// </summary>
  public static class DatabaseOperationMappers {
    /// <summary>
    /// Fallback overload: it is chosen for any argument whose type matches no more specific
    /// overload below, and it returns a NullDatabaseCommandOperation without reading the operation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(IBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The root operation gets the same NullDatabaseCommandOperation result as the fallback; it is
    /// declared so a RootBusinessOperation resolves here and not to the IBusinessOperation
    /// overload.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(RootBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Payroll operations also map to NullDatabaseCommandOperation, and none of their data is read.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(PayrollOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }
    /// <summary>
    /// The single account Id is wrapped in a one-element array because the database operation takes
    /// a set of ids; Amount is passed through unchanged.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountUpdateConversionOpeningBalanceBusinessOperation businessOperation) {
      return new AccountUpdateConversionOpeningBalanceDatabaseOperation(businessOperation.Amount, new [] { businessOperation.Id });
    }

    /// <summary>
    /// Passes the account Id and its new Level straight through; no array is built because this
    /// operation takes a single id.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateAccountLevelBusinessOperation businessOperation) {
      return new AccountUpdateLevelDatabaseOperation(businessOperation.Id, businessOperation.Level);
    }

    /// <summary>
    /// Takes the account to change (Id) and the account it should now sit under (ParentAccountId),
    /// both passed unchanged.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateAccountParentIdBusinessOperation businessOperation) {
      return new AccountUpdateParentIdDatabaseOperation(businessOperation.Id, businessOperation.ParentAccountId);
    }

    /// <summary>
    /// Same shape as the opening-balance mapper above: the Amount plus the Id in a one-element
    /// array, here for the current balance operation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountBalanceUpdateBusinessOperation businessOperation) {
      return new AccountBalanceUpdateCurrentBalanceDatabaseOperation(businessOperation.Amount, new [] { businessOperation.Id });
    }

    /// <summary>
    /// Number goes through unchanged and the sequence's Id is wrapped in a one-element array.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(SequenceNumberUpdateLastNumberBusinessOperation businessOperation) {
      return new SequenceNumberUpdateLastNumberDatabaseOperation(businessOperation.Number, new[] { businessOperation.Id });
    }

    /// <summary>
    /// Uses AmountForeign, not a local amount, with the account Id in a one-element array.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountBalanceUpdateForeignBusinessOperation businessOperation)
    {
      return new AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation(businessOperation.AmountForeign, new []{businessOperation.Id });
    }

    /// <summary>
    /// Unlike the single-currency mapper above, this passes both deltas (foreign and local) plus
    /// the account and currency ids as separate arguments, with no array; the argument order is
    /// DeltaForeign, DeltaLocal, AccountId, ForeignCurrencyId.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountBalanceForeignUpdateCurrentBalanceForeignBusinessOperation businessOperation)
    {
        return new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(
            businessOperation.DeltaForeign,
            businessOperation.DeltaLocal,
            businessOperation.AccountId,
            businessOperation.ForeignCurrencyId
        )
        ;
    }

    /// <summary>
    /// HoursPaid and the timesheet entry Id go through; the Id is wrapped in a one-element array.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(TimesheetEntryUpdateHoursPaidBusinessOperation businessOperation) {
      return new TimesheetEntryUpdateHoursPaidDatabaseOperation(businessOperation.HoursPaid, new [] { businessOperation.Id });
    }

    /// <summary>
    /// The database operation receives HoursPaid as its first argument and the slip's Id as a
    /// one-element array, the same shape as the timesheet mapper above.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(ActivitySlipEntryUpdateHoursPaidBusinessOperation businessOperation) {
      return new ActivitySlipUpdatePaidToEmployeeAmountDatabaseOperation(businessOperation.HoursPaid, new [] { businessOperation.Id });
    }

    /// <summary>
    /// The IsLiabilityPaid flag and the payment event Id go through unchanged.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(EmployeePaymentEventLiabilityUpdateBusinessOperation businessOperation) {
      return new EmployeePaymentEventLiabilityUpdateDatabaseOperation(businessOperation.IsLiabilityPaid, businessOperation.Id);
    }

    /// <summary>
    /// The IsFinanciallyEditable flag and the event Id go through unchanged.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(EmployeePaymentEventIsEditableUpdateBusinessOperation businessOperation)
    {
      return new EmployeePaymentEventIsEditableUpdateDatabaseOperation(businessOperation.IsFinanciallyEditable, businessOperation.Id);
    }

    /// <summary>
    /// Only JournalTransactionId is passed; no other field of the operation is read.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(MarkTransactionJournalAsSystemDeletedBusinessOperation businessOperation)
    {
        return new MarkTransactionJournalAsSystemDeletedDatabaseOperation(businessOperation.JournalTransactionId);
    }

    /// <summary>
    /// Status and the JournalLineIds collection go through as they are, so one operation can cover
    /// many journal lines.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateJournalLineClearedBusinessOperation businessOperation)
    {
        return new UpdateJournalLineClearedDatabaseOperation(businessOperation.Status, businessOperation.JournalLineIds);
    }

    /// <summary>
    /// Passes the event Type and the whole BusinessEventIds collection unchanged.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(RemoveReversalReferenceForBusinessEventBusinessOperation businessOperation)
    {
        return new RemoveReversalReferenceForBusinessEventDatabaseOperation(businessOperation.Type, businessOperation.BusinessEventIds);
    }

    /// <summary>
    /// Passes both Amount and Amount13Period plus the Ids collection supplied by the operation, so
    /// many registers can share one reset.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountRegisterResetBusinessOperation businessOperation) {
      return new AccountRegisterResetBalanceDatabaseOperation(businessOperation.Amount, businessOperation.Amount13Period, businessOperation.Ids);
    }

    /// <summary>
    /// Builds a composite key of account, year and month because a register row is found by all
    /// three. For example, Id 42, Year Y and Month 3 give the key (42, Y, 3), which goes in a
    /// one-element array along with Amount, Amount13Period and UnitCount.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountRegisterUpdateBusinessOperation businessOperation) {
      // NewInstance returns a key object for the IAccountRegisterKey interface, and the three
      // assignments below fill it before the key is used.
      var accountRegisterKey = ARLiveDynamicType<IAccountRegisterKey>.NewInstance();
      accountRegisterKey.AccountId = businessOperation.Id;
      accountRegisterKey.Year = businessOperation.Year;
      accountRegisterKey.Month = businessOperation.Month;
      return new AccountRegisterUpdateBalanceDatabaseOperation(businessOperation.Amount, businessOperation.Amount13Period, businessOperation.UnitCount, new [] { accountRegisterKey});
    }

    /// <summary>
    /// The key is read from the AccountRegister itself, not from separate operation fields, so it
    /// always points at the same account, year and month as the register being written.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountRegisterUpdateAllBusinessOperation businessOperation) {
      var accountRegisterKey = ARLiveDynamicType<IAccountRegisterKey>.NewInstance();
      accountRegisterKey.AccountId = businessOperation.AccountRegister.AccountId;
      accountRegisterKey.Year = businessOperation.AccountRegister.Year;
      accountRegisterKey.Month = businessOperation.AccountRegister.Month;
      // The whole AccountRegister is handed over together with its key, so every column is written
      // and not just the balances.
      return new AccountRegisterUpdateAllDatabaseOperation(businessOperation.AccountRegister, new [] { accountRegisterKey});
    }

    /// <summary>
    /// Maps the IAccountRegister instance to an AccountRegisterEntity with MapToEntity and wraps
    /// the result in a SaveEntityOperation; the later SaveAggregate overloads follow the same
    /// pattern.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(SaveAggregateBusinessOperation<IAccountRegister> businessOperation) {
      return new SaveEntityOperation<AccountRegisterEntity>(MapToEntity.Map<IAccountRegister, AccountRegisterEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// An item register row is keyed by item, year and month; the operation's Id becomes ItemId.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(ItemRegisterSaleEventUpdateBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IItemRegisterKey>.NewInstance();
      key.ItemId = businessOperation.Id;
      key.Year = businessOperation.Year;
      key.Month = businessOperation.Month;

      // Units, Amount and CostOfSales go to the sales update, with the key in a one-element array.
      return new ItemRegisterUpdateSalesDatabaseOperation(businessOperation.Units, businessOperation.Amount, businessOperation.CostOfSales, new[]{key});
    }

    /// <summary>
    /// This SmartBills linking operation maps to NullDatabaseCommandOperation, and no document data
    /// is read.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(BusinessOperations.SmartBills.LinkTrinityDocumentBusinessOperation businessOperation)
    {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Builds the same item, year and month key as the sale mapper above.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(ItemRegisterPurchaseEventUpdateBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IItemRegisterKey>.NewInstance();
      key.ItemId = businessOperation.Id;
      key.Year = businessOperation.Year;
      key.Month = businessOperation.Month;

      // Passes the same three values as the sale mapper, CostOfSales included, but to the purchase
      // update operation.
      return new ItemRegisterUpdatePurchaseDatabaseOperation(businessOperation.Units, businessOperation.Amount, businessOperation.CostOfSales, new[] { key });
    }

    /// <summary>
    /// A job balance key has no period: JobId and AccountId alone select the row.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(JobBalanceUpdateBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IJobBalanceKey>.NewInstance();
      key.JobId = businessOperation.JobId;
      key.AccountId = businessOperation.AccountId;

      // CurrentBalanceDelta is a change to apply to the balance, and it goes with the key in a
      // one-element array.
      return new JobBalanceUpdateCurrentBalanceDatabaseOperation(businessOperation.CurrentBalanceDelta, new []{key});
    }

    /// <summary>
    /// A job register key has four parts (account, job, month, year); the operation's Id becomes
    /// JobId. The expense and income mappers below build the same key.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(JobRegisterUpdateCostBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IJobRegisterKey>.NewInstance();
      key.AccountId = businessOperation.AccountId;
      key.JobId = businessOperation.Id;
      key.Month = businessOperation.Month;
      key.Year = businessOperation.Year;

      // Cost and Cost13Period go to the cost update together with the single key.
      return new JobRegisterUpdateCostDatabaseOperation(businessOperation.Cost, businessOperation.Cost13Period, new[] { key });
    }

    /// <summary>
    /// Builds the same four-part key as the cost mapper, this time for expense figures.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(JobRegisterUpdateExpenseBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IJobRegisterKey>.NewInstance();
      key.AccountId = businessOperation.AccountId;
      key.JobId = businessOperation.Id;
      key.Month = businessOperation.Month;
      key.Year = businessOperation.Year;

      // Expense and Expense13Period are passed with the single key.
      return new JobRegisterUpdateExpenseDatabaseOperation(businessOperation.Expense, businessOperation.Expense13Period, new[] { key });
    }
    /// <summary>
    /// Builds the same four-part key again, this time for income figures.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(JobRegisterUpdateIncomeBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IJobRegisterKey>.NewInstance();
      key.AccountId = businessOperation.AccountId;
      key.JobId = businessOperation.Id;
      key.Month = businessOperation.Month;
      key.Year = businessOperation.Year;

      // Income and Income13Period are passed with the single key.
      return new JobRegisterUpdateIncomeDatabaseOperation(businessOperation.Income, businessOperation.Income13Period, new[] { key });
    }
    /// <summary>
    /// Passes the category Id and its new CalculationBasis unchanged; the parameter is named
    /// operation here, not businessOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(SuperannuationCategoryCalculationBasisUpdateBusinessOperation operation)
    {
      return new SuperannuationCategoryCalculationBasisDatabaseUpdateOperation(operation.Id, operation.CalculationBasis);
    }

    /// <summary>
    /// A job cache key holds only the JobId, taken from the operation's Id, so there is no account
    /// or period part.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(JobCacheUpdateCostBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IJobCacheKey>.NewInstance();
      key.JobId = businessOperation.Id;
      // Cost and Cost13Period are passed with the one-element key array.
      return new JobCacheUpdateCostDatabaseOperation(businessOperation.Cost, businessOperation.Cost13Period, new[] { key });
    }

    /// <summary>
    /// Builds the same JobId-only cache key for expense figures.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(JobCacheUpdateExpenseBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IJobCacheKey>.NewInstance();
      key.JobId = businessOperation.Id;
      // Expense and Expense13Period are passed with the single key.
      return new JobCacheUpdateExpenseDatabaseOperation(businessOperation.Expense, businessOperation.Expense13Period, new[] { key });
    }

    /// <summary>
    /// Builds the same JobId-only cache key for income figures.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(JobCacheUpdateIncomeBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IJobCacheKey>.NewInstance();
      key.JobId = businessOperation.Id;
      // Income and Income13Period are passed with the single key.
      return new JobCacheUpdateIncomeDatabaseOperation(businessOperation.Income, businessOperation.Income13Period, new[] { key });
    }

    /// <summary>
    /// The card key holds only CardId, taken from the operation's Id.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(CardBalanceAndHistoryUpdateBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<ICardBalanceAndHistoryKey>.NewInstance();
      key.CardId = businessOperation.Id;
      // Six values go through in this order: balance, highest invoice, transaction date, payment
      // date, history count paid, history total days to pay. The key array comes last.
      return new CardBalanceAndHistoryUpdateDatabaseOperation(businessOperation.BalanceAmount, businessOperation.HighestInvoiceAmount, businessOperation.TransactionDate,
          businessOperation.PaymentDate, businessOperation.HistoryTotalNumberPaid, businessOperation.HistoryTotalDaysToPay, new[] { key });
    }

    /// <summary>
    /// Like the account foreign-balance mapper, it passes both deltas and the card and currency ids
    /// as separate arguments, with no key or array.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(CardBalanceForeignUpdateBusinessOperation businessOperation)
    {
      return new CardBalanceForeignUpdateDatabaseOperation(businessOperation.DeltaForeign, businessOperation.DeltaLocal, businessOperation.CardId, businessOperation.ForeignCurrencyId);
    }

    /// <summary>
    /// A card register key is card, month and year; the operation's Id becomes CardId.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(CardRegisterUpdateActivityBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<ICardRegisterKey>.NewInstance();
      key.CardId = businessOperation.Id;
      key.Month = businessOperation.Month;
      key.Year = businessOperation.Year;
      // Activity is passed with the single key.
      return new CardRegisterUpdateActivityDatabaseOperation(businessOperation.Activity, new[] { key });
    }

    /// <summary>
    /// Only State is passed; nothing identifies a row, so the operation acts on a setting and not
    /// on a chosen record.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(ChangeCategoryTrackingStateBusinessOperation businessOperation)
    {
      return new ChangeCategoryTrackingStateDatabaseOperation(businessOperation.State);
    }

    /// <summary>
    /// The entitlement accrual key has three parts: the payroll details Id, the entitlement
    /// category and the payroll year.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(EmployeePayrollDetailsEntitlementAccrualUpdateBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IEmployeePayrollDetailsEntitlementAccrualKey>.NewInstance();
      key.EmployeePayrollDetailsId = businessOperation.Id;
      key.EntitlementPayrollCategoryId = businessOperation.EntitlementPayrollCategoryId;
      key.PayrollYear = businessOperation.PayrollYear;

      // Amount is passed to the carry-over update with the one-element key array.
      return new EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation(businessOperation.Amount,new []{key});
    }

    /// <summary>
    /// The key has three parts: detail id, payroll category and line type.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(EmployeePayrollDetailLineUpdatePayrollCategoryBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IEmployeePayrollDetailLineKey>.NewInstance();
      key.EmployeePayrollDetailId = businessOperation.EmployeePayrollDetailId;
      key.PayrollCategoryId = businessOperation.PayrollCategoryId;
      key.EmployeePayrollDetailsLineType = businessOperation.EmployeePayrollDetailsLineType;

      // Only the key array is passed; the operation carries no separate value.
      return new EmployeePayrollDetailLineUpdatePayrollCategoryDatabaseOperation(new[] { key });
    }

    /// <summary>
    /// Unlike the other keyed mappers, which set each key field by hand, this builds the key by
    /// passing the whole business operation to CloneFactory.Copy with the register key interface as
    /// the target, so the key's values depend on how that copy reads the operation's members.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(EmployeePayrollCategoryRegisterUpdateActivityBusinessOperation businessOperation)
    {
      var key = CloneFactory.Copy<EmployeePayrollCategoryRegisterUpdateActivityBusinessOperation, IEmployeePayrollCategoryRegisterKey, IEmployeePayrollCategoryRegisterKey>(businessOperation);

      // Amount goes with the copied key in a one-element array.
      return new EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(businessOperation.Amount, new[] { key });
    }

    /// <summary>
    /// Stores the payment frequency as a company property under the operation's Key; the cast
    /// stores the numeric value of PaymentFrequency and not its name.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(PayRunSaveFilterFlagForPaymentFrequencyBusinessOperation businessOperation)
    {
      // Changing the order or numbering of PaymentFrequency values would change what is stored
      // here for an existing setting.
      return new UpdateCompanyPropertyIntDatabaseOperation(businessOperation.Key, (int)businessOperation.PaymentFrequency);
    }

    /// <summary>
    /// Uses the same integer company property operation, so the flag is stored as a number.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(PayRunSaveFilterFlagForMultipleEmployeesBusinessOperation businessOperation)
    {
      // The mapping is inverted: MultipleEmployees true is written as 0 and false as 1, and any
      // code that reads this property back must use the same convention.
      return new UpdateCompanyPropertyIntDatabaseOperation(businessOperation.Key, businessOperation.MultipleEmployees ? 0 : 1);
    }
    /// <summary>
    /// The full LinkedDocument is passed to the SmartBills update operation; the fully qualified
    /// names keep apart the SmartBills types in the business and database namespaces.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(BusinessOperations.SmartBills.UpdateLinkedDocumentBusinessOperation businessOperation)
    {
      return new DatabaseOperations.LLBLGen.SmartBills.UpdateLinkedDocumentDatabaseOperation(businessOperation.LinkedDocument);
    }

    /// <summary>
    /// Passes the whole LinkedDocument to the operation that saves it only if it does not already
    /// exist.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(BusinessOperations.SmartBills.SaveLinkedDocumentIfNotExistsBusinessOperation businessOperation)
    {
      return new DatabaseOperations.LLBLGen.SmartBills.SaveLinkedDocumentIfNotExistsDatabaseOperation(businessOperation.LinkedDocument);
    }
    /// <summary>
    /// Only DocumentId is passed to the delete, so none of the document's other data is needed.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(BusinessOperations.SmartBills.DeleteLinkedDocumentBusinessOperation businessOperation)
    {
      return new DatabaseOperations.LLBLGen.SmartBills.DeleteLinkedDocumentDatabaseOperation(businessOperation.DocumentId);
    }
    /// <summary>
    /// The inventoried item key holds only ItemId.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateInventoriedItemBusinessOperation businessOperation)
    {
      var key = ARLiveDynamicType<IInventoriedItemKey>.NewInstance();
      key.ItemId = businessOperation.ItemId;

      // UnitAmount comes before UnitCount in the argument list, which is the reverse of the order
      // in the operation's name.
      return new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(businessOperation.UnitAmount, businessOperation.UnitCount, new[] { key });
    }
    /// <summary>
    /// Amount and the item Id go through, with the Id wrapped in a one-element array.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(PurchaseItemUpdateLastPurchasedPriceBusinessOperation businessOperation)
    {
        return new PurchaseItemUpdateLastPurchasedPriceDatabaseOperation(businessOperation.Amount, new[] { businessOperation.Id });
    }
    /// <summary>
    /// The operation's Instance is passed whole to the super portal event info update.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateSuperBatchStatusBusinessOperation businessOperation)
    {
      return new SuperPortalEventInfoUpdateDatabaseOperation(businessOperation.Instance);
    }

    /// <summary>
    /// Reads Id from Instance, so a null Instance throws NullReferenceException here before any
    /// database operation is built.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateCompanySettingsRegisteredForSuperBusinessOperation businessOperation)
    {
        return new UpdateCompanySettingsRegisteredForSuperDatabaseOperation(businessOperation.Instance.Id, businessOperation.LiveSuperRegistrationStatus);
    }

    /// <summary>
    /// Same shape as the mapper above: the settings record's Id plus the new
    /// LiveSuperServiceAvailabilityStatus.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        UpdateCompanySettingsSuperServiceStatusBusinessOperation businessOperation) {
      return new UpdateCompanySettingsSuperServiceStatusDatabaseOperation(businessOperation.Instance.Id,
                                                                          businessOperation.LiveSuperServiceAvailabilityStatus);
    }

    /// <summary>
    /// Same shape again: the settings Id plus SmartBillsLastRequest; Instance must not be null.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        BusinessOperations.SmartBills.UpdateCompanySettingsSmartBillsLastRequestBusinessOperation businessOperation) {
      return new UpdateCompanySettingsSmartBillsLastRequestDatabaseOperation(businessOperation.Instance.Id,
                                                                             businessOperation.SmartBillsLastRequest);
    }

    #region AuditPreferences

    /// <summary>
    /// Passes the AccountId and PostingDisabled flag to the ProfitSplit account-posting update.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      BusinessOperations.ProfitSplit.AccountUpdateAccountPostingBusinessOperation businessOperation) {
      return new DatabaseOperations.LLBLGen.ProfitSplit.AccountUpdateAccountPostingDatabaseOperation(businessOperation.AccountId,
                                                                          businessOperation.PostingDisabled);
    }

    /// <summary>
    /// Passes the AccountId and IsVisible flag to the ProfitSplit visibility update.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      BusinessOperations.ProfitSplit.AccountUpdateAccountVisibleBusinessOperation businessOperation) {
      return new DatabaseOperations.LLBLGen.ProfitSplit.AccountUpdateAccountVisibleDatabaseOperation(businessOperation.AccountId,
                                                            businessOperation.IsVisible);
    }

    /// <summary>
    /// Only the FromDate and ToDate range is passed; no event ids are given, so the range alone
    /// decides which events are affected.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        BusinessEventMarkedNonEditableEventBusinessOperation businessOperation) {
      return
          new BusinessEventMarkedNonEditableEventDatabaseOperation(businessOperation.FromDate,
                                                                   businessOperation.ToDate);
    }

    #endregion AuditPreferences

    #region AccountingProperties

    /// <summary>
    /// Four values are passed in order: current fiscal year, last fiscal month, last rollover date
    /// and rollover reversal date.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      AccountingPropertiesUpdateStartOfFinancialYearBusinessOperation businessOperation) {
      return
          new AccountingPropertiesUpdateStartOfFinancialYearDatabaseOperation(businessOperation.CurrentFiscalYear,
                                                                              businessOperation.LastFiscalMonth,
                                                                              businessOperation.LastRolloverDate,
                                                                              businessOperation.
                                                                                RolloverReversalDate);
    }

    /// <summary>
    /// Unlike the start-of-year mapper, LastRolloverDate is not passed here; only the fiscal year,
    /// last fiscal month and reversal date go through.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      AccountingPropertiesUpdateRollbackFinancialYearBusinessOperation businessOperation) {
      return
          new AccountingPropertiesUpdateRollbackFinancialYearDatabaseOperation(businessOperation.CurrentFiscalYear,
                                                                               businessOperation.LastFiscalMonth,
                                                                               businessOperation.
                                                                                 RolloverReversalDate);
    }
    #endregion AccountingProperties

    /// <summary>
    /// CardId, Abn and TaxId go to the supplier buying detail update, which lives in the SmartBills
    /// database namespace.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
    SupplierAbnUpdateBusinessOperation businessOperation) {
      return new DatabaseOperations.LLBLGen.SmartBills.SupplierBuyingDetailUpdateAbnDatabaseOperation(businessOperation.CardId, businessOperation.Abn, businessOperation.TaxId);
    }

    #region IdentifierSequences

    /// <summary>
    /// Passes EventType and the IdentifierSequence value to the identifier sequence update.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        IdentifierSequenceUpdateBusinessOperation businessOperation) {
      return new DatabaseOperations.LLBLGen.IdentifierSequence.IdentifierSequenceUpdateDatabaseOperation(businessOperation.EventType, businessOperation.IdentifierSequence);
    }

    #endregion IdentifierSequences

    #region SuperannuationGuaranteeMigrationOperations

    /// <summary>
    /// Writes a boolean company property: Key picks the property and ValueBool is stored.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        UpdateCompanyPropertiesMigratingSuperannuationGuarantee2022BusinessOperations businessOperation) {
      return new UpdateCompanyPropertyBoolDatabaseOperation(businessOperation.Key, businessOperation.ValueBool);
    }

    #endregion

    #region Schedule
    /// <summary>
    /// Five fields go through in order: Id, NextDue, NextDue2, LastDue and RemainingTimes.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(ScheduleUpdateBusinessOperation businessOperation)
    {
      return new ScheduleUpdateDatabaseOperation(businessOperation.Id, businessOperation.NextDue, businessOperation.NextDue2, businessOperation.LastDue, businessOperation.RemainingTimes);
    }
    #endregion Schedule

    /// <summary>
    /// Maps the company preferences to a CompanyPreferenceEntity and saves it.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<IIntCompanyPreferences> businessOperation) {
      return new SaveEntityOperation<CompanyPreferenceEntity>(MapToEntity.Map<IIntCompanyPreferences, CompanyPreferenceEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// This is not a SaveAggregate operation, but it still maps Instance as IEmployeePayEvent and
    /// saves an EmployeePayEventEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      EmployeePayEventBusinessOperation businessOperation) {
      return new SaveEntityOperation<EmployeePayEventEntity>(MapToEntity.Map<IEmployeePayEvent, EmployeePayEventEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the default form entity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ICompanyDefaultForm> businessOperation) {
      return new SaveEntityOperation<CompanyDefaultFormEntity>(MapToEntity.Map<ICompanyDefaultForm, CompanyDefaultFormEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the audit history entry.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<IAuditHistory> businessOperation) {
      return new SaveEntityOperation<AuditHistoryEntity>(MapToEntity.Map<IAuditHistory, AuditHistoryEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the send-email profile.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ICompanySendEmailProfile> businessOperation) {
      return new SaveEntityOperation<CompanySendEmailProfileEntity>(MapToEntity.Map<ICompanySendEmailProfile, CompanySendEmailProfileEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the profit split aggregate.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<IProfitSplit> businessOperation) {
      return new SaveEntityOperation<ProfitSplitEntity>(MapToEntity.Map<IProfitSplit, ProfitSplitEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the linked document as an entity, unlike the SmartBills mappers above that
    /// pass LinkedDocument to their own operations.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ILinkedDocument> businessOperation) {
      return new SaveEntityOperation<LinkedDocumentEntity>(MapToEntity.Map<ILinkedDocument, LinkedDocumentEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the employee payment summary.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<IEmployeePaymentSummary> businessOperation) {
      return new SaveEntityOperation<EmployeePaymentSummaryEntity>(MapToEntity.Map<IEmployeePaymentSummary, EmployeePaymentSummaryEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the journal transaction aggregate.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<IJournalTransaction> businessOperation) {
      return new SaveEntityOperation<JournalTransactionEntity>(MapToEntity.Map<IJournalTransaction, JournalTransactionEntity>(businessOperation.Instance));
    }
    /// <summary>
    /// Instance is cast to the concrete CashPaymentEvent before mapping, so an Instance of any
    /// other ISAPICashPaymentEvent implementation throws InvalidCastException. It is stored as a
    /// generic BusinessEventEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPICashPaymentEvent> businessOperation) {
      return
          new SaveEntityOperation<BusinessEventEntity>(MapToEntity.Map<CashPaymentEvent, BusinessEventEntity>((CashPaymentEvent)businessOperation.Instance));
    }
    /// <summary>
    /// As with cash payments, Instance must be a concrete CashReceiptEvent or the cast throws; the
    /// result is a BusinessEventEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPICashReceiptEvent> businessOperation) {
      return
          new SaveEntityOperation<BusinessEventEntity>(MapToEntity.Map<CashReceiptEvent, BusinessEventEntity>((CashReceiptEvent)businessOperation.Instance));
    }

    /// <summary>
    /// Instance must be a concrete SaleEvent for the cast to succeed before it is mapped to a
    /// BusinessEventEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPISaleEvent> businessOperation) {
      return
          new SaveEntityOperation<BusinessEventEntity>(MapToEntity.Map<SaleEvent, BusinessEventEntity>((SaleEvent)businessOperation.Instance));
    }

    /// <summary>
    /// Unlike the sale mapper, no cast is made: the interface type is mapped straight to a
    /// BusinessEventEntity, so any implementation is accepted.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPIPurchaseEvent> businessOperation) {
      return
          new SaveEntityOperation<BusinessEventEntity>(MapToEntity.Map<ISAPIPurchaseEvent, BusinessEventEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the general accounting event through its interface, with no cast, to a
    /// BusinessEventEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPIGeneralAccountingEvent> businessOperation) {
      return
          new SaveEntityOperation<BusinessEventEntity>(MapToEntity.Map<ISAPIGeneralAccountingEvent, BusinessEventEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the contact log entry.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<IContactLog> businessOperation) {
      return new SaveEntityOperation<ContactLogEntity>(MapToEntity.Map<IContactLog, ContactLogEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Instance must be the concrete Category type; any other ISAPICategory implementation throws
    /// InvalidCastException at the cast.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPICategory> businessOperation) {
      return new SaveEntityOperation<CategoryEntity>(MapToEntity.Map<Category, CategoryEntity>((Category)businessOperation.Instance));
    }

    /// <summary>
    /// Maps and saves the pay run document.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<IPayRunDocument> businessOperation) {
      return new SaveEntityOperation<PayRunDocumentEntity>(MapToEntity.Map<IPayRunDocument, PayRunDocumentEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the employee payment event through its interface, with no cast, into the shared
    /// BusinessEventEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      SaveAggregateBusinessOperation<ISAPIEmployeePaymentEvent> businessOperation) {
      return
          new SaveEntityOperation<BusinessEventEntity>(MapToEntity.Map<ISAPIEmployeePaymentEvent, BusinessEventEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the superannuation payment event through its interface into a BusinessEventEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      SaveAggregateBusinessOperation<IPaySuperannuationEvent> businessOperation) {
      return
          new SaveEntityOperation<BusinessEventEntity>(MapToEntity.Map<IPaySuperannuationEvent, BusinessEventEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// The changed notification maps to NullDatabaseCommandOperation; the update overload below is
    /// the one that builds a save.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountIdentifierSequenceChangedBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Uses a three-argument MapToEntity.Map overload that builds a SequenceNumberEntity from the
    /// sequence number, the identifier sequence and the IsIdentifierSequenceType flag taken from
    /// the operation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AccountIdentifierSequenceUpdateBusinessOperation businessOperation) {
      return new SaveEntityOperation<SequenceNumberEntity>(MapToEntity.Map(businessOperation.SequenceNumber, businessOperation.IdentifierSequence, businessOperation.IsIdentifierSequenceType));
    }

    /// <summary>
    /// Like the account sequence change above, this notification maps to
    /// NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(SequenceNumberChangedBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Uses the same three-argument Map as the account sequence mapper, but the flag is always true
    /// here and not read from the operation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(SequenceNumberUpdateBusinessOperation businessOperation) {
      return new SaveEntityOperation<SequenceNumberEntity>(MapToEntity.Map(businessOperation.SequenceNumber, businessOperation.IdentifierSequence, true));
    }

    /// <summary>
    /// Builds a SuperPortalEventInfoEntity from SuperBatchId, StatusMessage and StatusCode through
    /// a three-argument Map overload, and saves it.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SuperBatchPaymentOperation businessOperation) {
      return new SaveEntityOperation<SuperPortalEventInfoEntity>(MapToEntity.Map(businessOperation.SuperBatchId, businessOperation.StatusMessage,
                   businessOperation.StatusCode));
    }

    /// <summary>
    /// The instance is mapped as ISAPIInventoryTransaction and saved as a new
    /// InventoryTransactionEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(CreateInventoryTransactionBusinessOperation businessOperation) {
      return
          new SaveEntityOperation<InventoryTransactionEntity>(MapToEntity.Map<ISAPIInventoryTransaction, InventoryTransactionEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Passes the pool Id, its ChangeCtr, the Quantity and the IsClosed flag, in that order.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        UpdateInventoryPoolBusinessOperation businessOperation)
    {
      return new UpdateInventoryPoolDatabaseOperation(businessOperation.Id, businessOperation.ChangeCtr, businessOperation.Quantity,
            businessOperation.IsClosed);
    }

    /// <summary>
    /// Maps and saves the superannuation fund aggregate.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISuperannuationFund> businessOperation) {
      return new SaveEntityOperation<SuperannuationFundEntity>(MapToEntity.Map<ISuperannuationFund, SuperannuationFundEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps to NullDatabaseCommandOperation; the save and the IsPaySuperFund update are built by
    /// other overloads.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateSuperannuationFundBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The instance is mapped from the ILiveCardRegistrationProjection interface and saved as a
    /// LiveCardRegistrationEntity.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        UpdateLiveCardRegistrationBusinessOperation businessOperation) {
      return
          new SaveEntityOperation<LiveCardRegistrationEntity>(MapToEntity.Map<ILiveCardRegistrationProjection, LiveCardRegistrationEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps an IAccountProjection to an AccountEntity and saves it; the ISAPIAccount save further
    /// down also produces an AccountEntity, but only after a cast.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        UpdateAccountBusinessOperation businessOperation) {
      return
          new SaveEntityOperation<AccountEntity>(MapToEntity.Map<IAccountProjection, AccountEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// The database operation is built with no arguments, so nothing from the business operation
    /// reaches it.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        UpdateSuperannuationFundIsPaySuperFundBusinessOperation businessOperation) {
      return new UpdateSuperannuationFundIsPaySuperFundDatabaseOperation();
    }

    /// <summary>
    /// Instance must be the concrete Account type; otherwise the cast throws InvalidCastException
    /// before mapping.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPIAccount> businessOperation) {
      return
          new SaveEntityOperation<AccountEntity>(MapToEntity.Map<Account, AccountEntity>((Account)businessOperation.Instance));
    }
    /// <summary>
    /// Instance must be the concrete AccountBalance type for the cast to succeed.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
    SaveAggregateBusinessOperation<ISAPIAccountBalance> businessOperation) {
      return
        new SaveEntityOperation<AccountBalanceEntity>(
          MapToEntity.Map<AccountBalance, AccountBalanceEntity>((AccountBalance)businessOperation.Instance));
    }

    /// <summary>
    /// Status and the BankFeedTransactionIds collection go through, so one operation can update
    /// many transactions.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(BankFeedTransactionStatusUpdateBusinessOperation businessOperation)
    {
        return new BankFeedTransactionStatusUpdateDatabaseOperation(businessOperation.Status, businessOperation.BankFeedTransactionIds);
    }

    /// <summary>
    /// Maps the bank feed journal line through its interface and saves it.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        SaveAggregateBusinessOperation<ISAPIBankFeedJournalLine> businessOperation)
    {
        return
            new SaveEntityOperation<BankFeedJournalLineEntity>(
                MapToEntity.Map<ISAPIBankFeedJournalLine, BankFeedJournalLineEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Builds the edit operation with no arguments, so no data from the business operation is used.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(EditAggregateBusinessOperation businessOperation) {
      return new EditAggregateDatabaseOperation();
    }

    /// <summary>
    /// Delete counterpart of the preferences save: the instance is mapped to an entity in the same
    /// way and wrapped in a DeleteAggregateOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<IIntCompanyPreferences> businessOperation) {
      return new DeleteAggregateOperation<CompanyPreferenceEntity>(MapToEntity.Map<IIntCompanyPreferences, CompanyPreferenceEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the default form to its entity for deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<ICompanyDefaultForm> businessOperation) {
      return new DeleteAggregateOperation<CompanyDefaultFormEntity>(MapToEntity.Map<ICompanyDefaultForm, CompanyDefaultFormEntity>(businessOperation.Instance));
    }
    /// <summary>
    /// Deletes by the document Id through a filter operation, so the aggregate is not mapped to an
    /// entity first.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        PayRunDocumentDeleteAggregateBusinessOperation businessOperation) {
      return new PayRunDocumentDeleteEntityOperationByFilter(businessOperation.Id);
    }

    /// <summary>
    /// Maps the profit split to its entity for deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<IProfitSplit> businessOperation) {
      return new DeleteAggregateOperation<ProfitSplitEntity>(MapToEntity.Map<IProfitSplit, ProfitSplitEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Unlike the ISAPIAccount save, no cast is made: the interface is mapped straight to an
    /// AccountEntity for deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<ISAPIAccount> businessOperation) {
      return new DeleteAggregateOperation<AccountEntity>(MapToEntity.Map<ISAPIAccount, AccountEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Only the Id is passed to the identifier sequence delete.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
       AccountIdentifierSequenceDeleteAggregateBusinessOperation businessOperation) {
      return new AccountIdetifierSequenceDeleteDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// Deletes the sequence number by Id alone.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
       SequenceNumberDeleteAggregateBusinessOperation businessOperation) {
      return new SequenceNumberDeleteDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// Deletes a single bank detail by its Id.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
       AccountBankDetailDeleteAggregateBusinessOperation businessOperation) {
      return new AccountBankDetailDeleteDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// The Id passed here selects by account, so every balance row of that account is targeted.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
       AccountBalanceDeleteByAccountAggregateBusinessOperation businessOperation) {
      return new AccountBalanceDeleteByAccountDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// Deletes register rows by the account Id.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
       AccountRegisterDeleteByAccountAggregateBusinessOperation businessOperation) {
      return new AccountRegisterDeleteByAccountDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// Deletes budget rows by the account Id.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
       AccountBudgetDeleteByAccountAggregateBusinessOperation businessOperation) {
      return new AccountBudgetDeleteByAccountDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// Deletes category suggestion dismissals by the account Id.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
       BankFeedCategorySuggestionDismissalDeleteByAccountAggregateBusinessOperation businessOperation) {
      return new BankFeedCategorySuggestionDismissalDeleteByAccountDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// Deletes bank details by account, unlike the by-Id bank detail delete above.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        AccountBankDetailDeleteByAccountAggregateBusinessOperation businessOperation) {
      return new AccountBankDetailDeleteByAccountDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// The operation is a delete by Id, but it is passed to the operation that deletes banking
    /// details by account.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        BankingDetailsDeleteByIdAggregateBusinessOperation businessOperation) {
      return new BankingDetailsDeleteByAccountDatabaseOperation(businessOperation.Id);
    }

    /// <summary>
    /// Maps the general accounting event through its interface to a BusinessEventEntity for
    /// deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(DeleteAggregateBusinessOperation<ISAPIGeneralAccountingEvent> businessOperation)
    {
      return
          new DeleteAggregateOperation<BusinessEventEntity>(MapToEntity.Map<ISAPIGeneralAccountingEvent, BusinessEventEntity>(businessOperation.Instance));
    }
    /// <summary>
    /// Maps the journal transaction to its entity for deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      DeleteAggregateBusinessOperation<IJournalTransaction> businessOperation) {
      return new DeleteAggregateOperation<JournalTransactionEntity>(MapToEntity.Map<IJournalTransaction, JournalTransactionEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the linked document to its entity for deletion, unlike the SmartBills delete above,
    /// which passes only DocumentId.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<ILinkedDocument> businessOperation) {
      return new DeleteAggregateOperation<LinkedDocumentEntity>(MapToEntity.Map<ILinkedDocument, LinkedDocumentEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the send-email profile to its entity for deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<ICompanySendEmailProfile> businessOperation) {
      return new DeleteAggregateOperation<CompanySendEmailProfileEntity>(MapToEntity.Map<ICompanySendEmailProfile, CompanySendEmailProfileEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the superannuation fund to its entity for deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<ISuperannuationFund> businessOperation) {
      return new DeleteAggregateOperation<SuperannuationFundEntity>(MapToEntity.Map<ISuperannuationFund, SuperannuationFundEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// Maps the bank feed journal line to its entity for deletion.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteAggregateBusinessOperation<ISAPIBankFeedJournalLine> businessOperation)
    {
        return new DeleteAggregateOperation<BankFeedJournalLineEntity>(MapToEntity.Map<ISAPIBankFeedJournalLine, BankFeedJournalLineEntity>(businessOperation.Instance));
    }

    /// <summary>
    /// The whole InstanceList is mapped in one call from List of IAccount to List of AccountEntity,
    /// and the resulting list is passed to a bulk delete.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        BulkDeleteAggregateBusinessOperation<IAccount> businessOperation) {
      return new BulkDeleteAggregateOperation<AccountEntity>(MapToEntity.Map<List<IAccount>, List<AccountEntity>>(businessOperation.InstanceList));
    }

    /// <summary>
    /// Passes the BankFeedJournalLineProjections collection unchanged; those projections identify
    /// the lines to delete.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
      DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdBusinessOperation businessOperation)
    {
        return
            new DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdDatabaseOperation(
                businessOperation.BankFeedJournalLineProjections);
    }

    /// <summary>
    /// Select throws ArgumentNullException if InstanceList is null, so the operation must always
    /// carry a list.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        BulkDeleteAggregateBusinessOperation<IGeneralAccountingEvent> businessOperation) {
      // Only the ids of the events are used. An empty InstanceList yields an empty id array.
      return new BusinessEventDeleteByRecordIdDatabaseOperation(businessOperation.InstanceList.Select(a => a.Id).ToArray());
    }


    /// <summary>
    /// Passes the Ids collection as given to delete business event lines.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(
        DeleteBusinessEventLineByBusinessEventIdsBusinessOperation businessOperation)
    {
        return new DeleteBusinessEventLineByBusinessEventIdsDatabaseOperation(businessOperation.Ids);
    }

    /// <summary>
    /// Deletes event properties by the owning business event ids.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(DeleteEventPropertyByBusinessEventIdsBusinessOperation businessOperation) {
      return new DeleteEventPropertyByBusinessEventIdsDatabaseOperation(businessOperation.Ids);
    }

    /// <summary>
    /// Deletes record suggestion dismissals by business event ids.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(DeleteBankFeedRecordSuggestionDismissalByBusinessEventIdsBusinessOperation businessOperation)
    {
        return new DeleteBankFeedRecordSuggestionDismissalByBusinessEventIdsDatabaseOperation(businessOperation.Ids);
    }

    /// <summary>
    /// Unlike the overload above, these Ids are event property ids and not business event ids.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(DeleteEventPropertyByIdsOperation businessOperation) {
      return new DeleteEventPropertyByIdsDatabaseOperation(businessOperation.Ids);
    }

    /// <summary>
    /// Deletes tax transactions by record ids.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(DeleteTaxTransactionByRecordIdsBusinessOperation businessOperation) {
      return new DeleteTaxTransactionByRecordIdsDatabaseOperation(businessOperation.Ids);
    }

    /// <summary>
    /// Deletes tax transaction components by their tax transaction ids.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(DeleteTaxTransactionComponentByTaxTransactionIdsBusinessOperation businessOperation) {
      return new DeleteTaxTransactionComponentByTaxTransactionIdsDatabaseOperation(businessOperation.Ids);
    }

    /// <summary>
    /// Event id allocation for cash payments maps to NullDatabaseCommandOperation; the operation's
    /// data is not read.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AllocateEventIdBusinessOperation<ISAPICashPaymentEvent> businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Assigning the last event id also maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AssignLastEventIdBusinessOperation<ISAPICashPaymentEvent> businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Allocation by account maps to NullDatabaseCommandOperation as well.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AllocateEventIdByAccountBusinessOperation<ISAPICashPaymentEvent> businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The conditional assignment maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AssignLastEventIdIfEqualsLastBusinessOperation<ISAPICashPaymentEvent> businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Unlike RemoveReversalReferenceForBusinessEvent above, which builds a real operation, this
    /// cash payment variant maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(RemoveReversalReferenceToCashPaymentEventBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The cash receipt variant maps to NullDatabaseCommandOperation too.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(RemoveReversalReferenceToCashReceiptEventBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Creating a super batch payment maps to NullDatabaseCommandOperation; the saving
    /// SuperBatchPaymentOperation overload above is a separate type.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(CreateSuperBatchPaymentOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Authorising a super batch maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(AuthoriseSuperBatchPaymentOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// This status query maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetLiveSuperServiceRegistrationStatusBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// This availability query maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetSuperServiceAvailabilityStatusBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The status refresh maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(SuperBatchPaymentStatusRefreshBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Employee registration maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(RegisterEmployeeWithLiveSuperBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The employee details update maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateEmployeeDetailsWithLiveSuperBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The reversal-completed update maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(UpdateReversalCompletedWithLiveSuperBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Fund registration maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(RegisterSuperFundBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The online invoice request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetOnlineInvoiceBusinessOperation businessOperation)
    {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Its result operation maps to NullDatabaseCommandOperation as well.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetOnlineInvoiceViaPopeyeResultBusinessOperation businessOperation)
    {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The pay-bill data request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetPayBillOnlineDataBusinessOperation businessOperation)
    {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Its result operation maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetPayBillOnlineDataViaPopeyeResultBusinessOperation businessOperation)
    {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Document retrieval maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(BusinessOperations.SmartBills.RetrieveTrinityDocumentsBusinessOperation businessOperation)
    {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Unlike DeleteLinkedDocument, which builds a database delete, this document delete maps to
    /// NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(BusinessOperations.SmartBills.DeleteTrinityDocumentBusinessOperation businessOperation)
    {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The email log request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetEmailLogViaPopeyeBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The sent emails log request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetSentEmailsLogBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The feature settings request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetFeatureSettingsBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The feature toggle service variant maps to NullDatabaseCommandOperation too.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetFeatureSettingsViaFeatureToggleServiceBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// StpBusinessOperation maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(StpBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Declaring a pay run maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(DeclareStpPayRunBusinessOperation businessOperation) {
      return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Emitting the unapprove event maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(EmitBankFeedUnapproveEventBusinessOperation businessOperation)
    {
        return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The notification request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(NotificationRequestBusinessOperation businessOperation)
    {
        return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The payment settings request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(OnlinePaymentSettingsRequestBusinessOperation businessOperation)
    {
        return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The invoice controls request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(InvoiceControlsRequestBusinessOperation businessOperation)
    {
        return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The merchant config request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(GetMerchantConfigBusinessOperation businessOperation)
    {
        return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// The payment validation request maps to NullDatabaseCommandOperation.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(PaymentValidationRequestBusinessOperation businessOperation)
    {
        return new NullDatabaseCommandOperation();
    }

    /// <summary>
    /// Its result operation maps to NullDatabaseCommandOperation, as the request does.
    /// </summary>
    public static IDatabaseCommandOperation AddDatabaseOperations(PaymentValidationResultBusinessOperation businessOperation)
    {
        return new NullDatabaseCommandOperation();
    }
  }
}
