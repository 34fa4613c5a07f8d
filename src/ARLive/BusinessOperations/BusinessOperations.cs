/*
 * Operation types that each implement IBusinessOperation and only carry data. Most copy
 * primary-constructor parameters once into get-only properties, so values are fixed at
 * construction. Apart from the two Update constructors that read another operation and
 * IdentifierSequenceUpdateBusinessOperation.EventType, no type here has logic. Code builds these,
 * adds them to a Tree<IBusinessOperation> as Program and StartNewFinancialYearService do, and
 * visitors then walk that tree. Arrays, lists and entities are stored by reference, so later
 * changes by the caller stay visible. Nothing here checks for null, empty or out-of-range input.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.ARLive.BusinessOperations
{
    /// <summary>
    /// Memberless; Program uses it as the tree's root node.
    /// </summary>
    public class RootBusinessOperation : IBusinessOperation { }
    /// <summary>
    /// Memberless like the next type, so only the type tells the two apart.
    /// </summary>
    public class PayrollOperation : IBusinessOperation { }
    public class EditAggregateBusinessOperation : IBusinessOperation { }

    /// <summary>
    /// T is unconstrained, so any entity type can be saved; Program passes an ISAPIAccount and
    /// StartNewFinancialYearService an ISAPIGeneralAccountingEvent.
    /// </summary>
    public class SaveAggregateBusinessOperation<T>(T instance) : IBusinessOperation
    {
        public T Instance { get; } = instance;
    }

    /// <summary>
    /// Same shape as the save operation, holding the one instance to delete.
    /// </summary>
    public class DeleteAggregateBusinessOperation<T>(T instance) : IBusinessOperation
    {
        public T Instance { get; } = instance;
    }

    /// <summary>
    /// The list itself is stored, not copied, and an empty list is accepted.
    /// </summary>
    public class BulkDeleteAggregateBusinessOperation<T>(List<T> instanceList) : IBusinessOperation
    {
        public List<T> InstanceList { get; } = instanceList;
    }

    /// <summary>
    /// These four generic types have no members, so the type argument is all that differs between,
    /// say, AllocateEventIdBusinessOperation for two entity types.
    /// </summary>
    public class AllocateEventIdBusinessOperation<T> : IBusinessOperation { }
    public class AllocateEventIdByAccountBusinessOperation<T> : IBusinessOperation { }
    public class AssignLastEventIdBusinessOperation<T> : IBusinessOperation { }
    public class AssignLastEventIdIfEqualsLastBusinessOperation<T> : IBusinessOperation { }
    /// <summary>
    /// Memberless, as is the cash receipt variant after it.
    /// </summary>
    public class RemoveReversalReferenceToCashPaymentEventBusinessOperation : IBusinessOperation { }
    public class RemoveReversalReferenceToCashReceiptEventBusinessOperation : IBusinessOperation { }

    /// <summary>
    /// Each class in this group holds one int Id fixed at construction; zero or negative ids are
    /// stored as given.
    /// </summary>
    public class AccountBalanceDeleteByAccountAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class AccountBankDetailDeleteAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class AccountBankDetailDeleteByAccountAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class AccountBudgetDeleteByAccountAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class AccountIdentifierSequenceDeleteAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class AccountRegisterDeleteByAccountAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class BankFeedCategorySuggestionDismissalDeleteByAccountAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class BankingDetailsDeleteByIdAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class PayRunDocumentDeleteAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    public class SequenceNumberDeleteAggregateBusinessOperation(int id) : IBusinessOperation { public int Id { get; } = id; }
    /// <summary>
    /// Same single-id shape, with the property named JournalTransactionId.
    /// </summary>
    public class MarkTransactionJournalAsSystemDeletedBusinessOperation(int journalTransactionId) : IBusinessOperation { public int JournalTransactionId { get; } = journalTransactionId; }

    /// <summary>
    /// Each class in this group stores the ids array as passed, so the caller shares it with the
    /// operation; an empty array is accepted.
    /// </summary>
    public class DeleteBusinessEventLineByBusinessEventIdsBusinessOperation(int[] ids) : IBusinessOperation { public int[] Ids { get; } = ids; }
    public class DeleteEventPropertyByBusinessEventIdsBusinessOperation(int[] ids) : IBusinessOperation { public int[] Ids { get; } = ids; }
    public class DeleteBankFeedRecordSuggestionDismissalByBusinessEventIdsBusinessOperation(int[] ids) : IBusinessOperation { public int[] Ids { get; } = ids; }
    public class DeleteEventPropertyByIdsOperation(int[] ids) : IBusinessOperation { public int[] Ids { get; } = ids; }
    public class DeleteTaxTransactionByRecordIdsBusinessOperation(int[] ids) : IBusinessOperation { public int[] Ids { get; } = ids; }
    public class DeleteTaxTransactionComponentByTaxTransactionIdsBusinessOperation(int[] ids) : IBusinessOperation { public int[] Ids { get; } = ids; }

    /// <summary>
    /// Holds the caller's list of bank feed journal line projections by reference.
    /// </summary>
    public class DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdBusinessOperation(IList<IBankFeedJournalLineProjection> bankFeedJournalLineProjections) : IBusinessOperation
    {
        public IList<IBankFeedJournalLineProjection> BankFeedJournalLineProjections { get; } = bankFeedJournalLineProjections;
    }

    /// <summary>
    /// An Id with one decimal Amount; the foreign variant below has the same shape with
    /// AmountForeign.
    /// </summary>
    public class AccountBalanceUpdateBusinessOperation(int id, decimal amount) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal Amount { get; } = amount;
    }

    public class AccountBalanceUpdateForeignBusinessOperation(int id, decimal amountForeign) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal AmountForeign { get; } = amountForeign;
    }

    /// <summary>
    /// Keyed by account and foreign currency together, carrying DeltaForeign and DeltaLocal in the
    /// one operation.
    /// </summary>
    public class AccountBalanceForeignUpdateCurrentBalanceForeignBusinessOperation(int accountId, int foreignCurrencyId, decimal deltaForeign, decimal deltaLocal) : IBusinessOperation
    {
        public int AccountId { get; } = accountId;
        public int ForeignCurrencyId { get; } = foreignCurrencyId;
        public decimal DeltaForeign { get; } = deltaForeign;
        public decimal DeltaLocal { get; } = deltaLocal;
    }

    /// <summary>
    /// Same id-and-amount shape as AccountBalanceUpdateBusinessOperation, told apart only by type.
    /// </summary>
    public class AccountUpdateConversionOpeningBalanceBusinessOperation(int id, decimal amount) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal Amount { get; } = amount;
    }

    /// <summary>
    /// Level is an int stored as given.
    /// </summary>
    public class UpdateAccountLevelBusinessOperation(int id, int level) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int Level { get; } = level;
    }

    /// <summary>
    /// ParentAccountId is nullable, so null can be carried as a value here.
    /// </summary>
    public class UpdateAccountParentIdBusinessOperation(int id, int? parentAccountId) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int? ParentAccountId { get; } = parentAccountId;
    }

    /// <summary>
    /// Takes an IAccountProjection rather than an entity instance.
    /// </summary>
    public class UpdateAccountBusinessOperation(IAccountProjection instance) : IBusinessOperation
    {
        public IAccountProjection Instance { get; } = instance;
    }

    /// <summary>
    /// One Amount and Amount13Period pair applies to every id in the array.
    /// </summary>
    public class AccountRegisterResetBusinessOperation(int[] ids, decimal amount, decimal amount13Period) : IBusinessOperation
    {
        public int[] Ids { get; } = ids;
        public decimal Amount { get; } = amount;
        public decimal Amount13Period { get; } = amount13Period;
    }

    /// <summary>
    /// Year and Month are plain ints; nothing here limits Month to a calendar range, so 0 or 13
    /// would be stored.
    /// </summary>
    public class AccountRegisterUpdateBusinessOperation(int id, int year, int month, decimal amount, decimal amount13Period, decimal unitCount) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Amount { get; } = amount;
        public decimal Amount13Period { get; } = amount13Period;
        public decimal UnitCount { get; } = unitCount;
    }

    /// <summary>
    /// Carries a whole IAccountRegister rather than separate fields.
    /// </summary>
    public class AccountRegisterUpdateAllBusinessOperation(IAccountRegister accountRegister) : IBusinessOperation
    {
        public IAccountRegister AccountRegister { get; } = accountRegister;
    }

    /// <summary>
    /// The start-of-year variant also carries LastRolloverDate; the rollback variant below has no
    /// such member.
    /// </summary>
    public class AccountingPropertiesUpdateStartOfFinancialYearBusinessOperation(int currentFiscalYear, int lastFiscalMonth, DateTime? lastRolloverDate, DateTime? rolloverReversalDate) : IBusinessOperation
    {
        public int CurrentFiscalYear { get; } = currentFiscalYear;
        public int LastFiscalMonth { get; } = lastFiscalMonth;
        public DateTime? LastRolloverDate { get; } = lastRolloverDate;
        public DateTime? RolloverReversalDate { get; } = rolloverReversalDate;
    }

    public class AccountingPropertiesUpdateRollbackFinancialYearBusinessOperation(int currentFiscalYear, int lastFiscalMonth, DateTime? rolloverReversalDate) : IBusinessOperation
    {
        public int CurrentFiscalYear { get; } = currentFiscalYear;
        public int LastFiscalMonth { get; } = lastFiscalMonth;
        public DateTime? RolloverReversalDate { get; } = rolloverReversalDate;
    }

    /// <summary>
    /// An Id and HoursPaid; the activity slip operation below has the identical shape and differs
    /// only by type.
    /// </summary>
    public class TimesheetEntryUpdateHoursPaidBusinessOperation(int id, decimal hoursPaid) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal HoursPaid { get; } = hoursPaid;
    }

    public class ActivitySlipEntryUpdateHoursPaidBusinessOperation(int id, decimal hoursPaid) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal HoursPaid { get; } = hoursPaid;
    }

    /// <summary>
    /// One bool per id; the editable variant below carries IsFinanciallyEditable the same way.
    /// </summary>
    public class EmployeePaymentEventLiabilityUpdateBusinessOperation(int id, bool isLiabilityPaid) : IBusinessOperation
    {
        public int Id { get; } = id;
        public bool IsLiabilityPaid { get; } = isLiabilityPaid;
    }

    public class EmployeePaymentEventIsEditableUpdateBusinessOperation(int id, bool isFinanciallyEditable) : IBusinessOperation
    {
        public int Id { get; } = id;
        public bool IsFinanciallyEditable { get; } = isFinanciallyEditable;
    }

    /// <summary>
    /// Status applies to every id in JournalLineIds.
    /// </summary>
    public class UpdateJournalLineClearedBusinessOperation(bool status, int[] journalLineIds) : IBusinessOperation
    {
        public bool Status { get; } = status;
        public int[] JournalLineIds { get; } = journalLineIds;
    }

    /// <summary>
    /// Type is a plain int with no enum attached.
    /// </summary>
    public class RemoveReversalReferenceForBusinessEventBusinessOperation(int type, int[] businessEventIds) : IBusinessOperation
    {
        public int Type { get; } = type;
        public int[] BusinessEventIds { get; } = businessEventIds;
    }

    /// <summary>
    /// Both dates are required, and nothing here orders them, so a FromDate after ToDate is stored
    /// as given.
    /// </summary>
    public class BusinessEventMarkedNonEditableEventBusinessOperation(DateTime fromDate, DateTime toDate) : IBusinessOperation
    {
        public DateTime FromDate { get; } = fromDate;
        public DateTime ToDate { get; } = toDate;
    }

    /// <summary>
    /// Status is an int applied to each id in the array.
    /// </summary>
    public class BankFeedTransactionStatusUpdateBusinessOperation(int status, int[] bankFeedTransactionIds) : IBusinessOperation
    {
        public int Status { get; } = status;
        public int[] BankFeedTransactionIds { get; } = bankFeedTransactionIds;
    }

    /// <summary>
    /// Unlike the operations, this detail class has settable properties, so its entries can change
    /// after being placed in the list.
    /// </summary>
    public class BankFeedUnapproveDetail
    {
        public DateTime TransactionDateTime { get; set; }
        public bool RuleApplied { get; set; }
    }

    /// <summary>
    /// Stores the caller's list itself.
    /// </summary>
    public class EmitBankFeedUnapproveEventBusinessOperation(List<BankFeedUnapproveDetail> detailList) : IBusinessOperation
    {
        public List<BankFeedUnapproveDetail> DetailList { get; } = detailList;
    }

    /// <summary>
    /// The sale and purchase register updates share the same six members and differ only in type.
    /// </summary>
    public class ItemRegisterSaleEventUpdateBusinessOperation(int id, int year, int month, decimal units, decimal amount, decimal costOfSales) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Units { get; } = units;
        public decimal Amount { get; } = amount;
        public decimal CostOfSales { get; } = costOfSales;
    }

    public class ItemRegisterPurchaseEventUpdateBusinessOperation(int id, int year, int month, decimal units, decimal amount, decimal costOfSales) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Units { get; } = units;
        public decimal Amount { get; } = amount;
        public decimal CostOfSales { get; } = costOfSales;
    }

    /// <summary>
    /// Keyed by job and account together.
    /// </summary>
    public class JobBalanceUpdateBusinessOperation(int jobId, int accountId, decimal currentBalanceDelta) : IBusinessOperation
    {
        public int JobId { get; } = jobId;
        public int AccountId { get; } = accountId;
        public decimal CurrentBalanceDelta { get; } = currentBalanceDelta;
    }

    /// <summary>
    /// The cost, expense and income register updates share one shape: an id, an account, a year, a
    /// month, and a value with its 13-period counterpart.
    /// </summary>
    public class JobRegisterUpdateCostBusinessOperation(int id, int accountId, int year, int month, decimal cost, decimal cost13Period) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int AccountId { get; } = accountId;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Cost { get; } = cost;
        public decimal Cost13Period { get; } = cost13Period;
    }

    public class JobRegisterUpdateExpenseBusinessOperation(int id, int accountId, int year, int month, decimal expense, decimal expense13Period) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int AccountId { get; } = accountId;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Expense { get; } = expense;
        public decimal Expense13Period { get; } = expense13Period;
    }

    public class JobRegisterUpdateIncomeBusinessOperation(int id, int accountId, int year, int month, decimal income, decimal income13Period) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int AccountId { get; } = accountId;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Income { get; } = income;
        public decimal Income13Period { get; } = income13Period;
    }

    /// <summary>
    /// The three cache updates mirror the register ones without the account, year or month.
    /// </summary>
    public class JobCacheUpdateCostBusinessOperation(int id, decimal cost, decimal cost13Period) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal Cost { get; } = cost;
        public decimal Cost13Period { get; } = cost13Period;
    }

    public class JobCacheUpdateExpenseBusinessOperation(int id, decimal expense, decimal expense13Period) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal Expense { get; } = expense;
        public decimal Expense13Period { get; } = expense13Period;
    }

    public class JobCacheUpdateIncomeBusinessOperation(int id, decimal income, decimal income13Period) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal Income { get; } = income;
        public decimal Income13Period { get; } = income13Period;
    }

    /// <summary>
    /// Both dates are nullable, while the two history counts are plain ints.
    /// </summary>
    public class CardBalanceAndHistoryUpdateBusinessOperation(int id, decimal balanceAmount, decimal highestInvoiceAmount, DateTime? transactionDate, DateTime? paymentDate,
        int historyTotalNumberPaid, int historyTotalDaysToPay) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal BalanceAmount { get; } = balanceAmount;
        public decimal HighestInvoiceAmount { get; } = highestInvoiceAmount;
        public DateTime? TransactionDate { get; } = transactionDate;
        public DateTime? PaymentDate { get; } = paymentDate;
        public int HistoryTotalNumberPaid { get; } = historyTotalNumberPaid;
        public int HistoryTotalDaysToPay { get; } = historyTotalDaysToPay;
    }

    /// <summary>
    /// Same shape as the account foreign balance operation, keyed by card and currency.
    /// </summary>
    public class CardBalanceForeignUpdateBusinessOperation(int cardId, int foreignCurrencyId, decimal deltaForeign, decimal deltaLocal) : IBusinessOperation
    {
        public int CardId { get; } = cardId;
        public int ForeignCurrencyId { get; } = foreignCurrencyId;
        public decimal DeltaForeign { get; } = deltaForeign;
        public decimal DeltaLocal { get; } = deltaLocal;
    }

    /// <summary>
    /// One Activity value per card id, year and month.
    /// </summary>
    public class CardRegisterUpdateActivityBusinessOperation(int id, int year, int month, decimal activity) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Activity { get; } = activity;
    }

    /// <summary>
    /// Abn and TaxId are plain strings, kept as given, including null or empty.
    /// </summary>
    public class SupplierAbnUpdateBusinessOperation(int cardId, string abn, string taxId) : IBusinessOperation
    {
        public int CardId { get; } = cardId;
        public string Abn { get; } = abn;
        public string TaxId { get; } = taxId;
    }

    /// <summary>
    /// Carries only a bool State.
    /// </summary>
    public class ChangeCategoryTrackingStateBusinessOperation(bool state) : IBusinessOperation
    {
        public bool State { get; } = state;
    }

    /// <summary>
    /// Every date and RemainingTimes are nullable, so each can be carried as null.
    /// </summary>
    public class ScheduleUpdateBusinessOperation(int id, DateTime? nextDue, DateTime? nextDue2, DateTime? lastDue, int? remainingTimes) : IBusinessOperation
    {
        public int Id { get; } = id;
        public DateTime? NextDue { get; } = nextDue;
        public DateTime? NextDue2 { get; } = nextDue2;
        public DateTime? LastDue { get; } = lastDue;
        public int? RemainingTimes { get; } = remainingTimes;
    }

    /// <summary>
    /// One Amount for one item id.
    /// </summary>
    public class PurchaseItemUpdateLastPurchasedPriceBusinessOperation(int id, decimal amount) : IBusinessOperation
    {
        public int Id { get; } = id;
        public decimal Amount { get; } = amount;
    }

    /// <summary>
    /// Wraps one inventory transaction; in Program, two of these reference the same pool object
    /// through TransactionInventoryPool.
    /// </summary>
    public class CreateInventoryTransactionBusinessOperation(ISAPIInventoryTransaction instance) : IBusinessOperation
    {
        public ISAPIInventoryTransaction Instance { get; } = instance;
    }

    /// <summary>
    /// An item id with a unit count and a unit amount.
    /// </summary>
    public class UpdateInventoriedItemBusinessOperation(int itemId, decimal unitCount, decimal unitAmount) : IBusinessOperation
    {
        public int ItemId { get; } = itemId;
        public decimal UnitCount { get; } = unitCount;
        public decimal UnitAmount { get; } = unitAmount;
    }

    /// <summary>
    /// ChangeCtr is the caller's byte array, stored by reference, and PoolType is a plain int.
    /// </summary>
    public class UpdateInventoryPoolBusinessOperation(int id, byte[] changeCtr, int itemId, int poolType, decimal quantity, bool isClosed) : IBusinessOperation
    {
        public int Id { get; } = id;
        public byte[] ChangeCtr { get; } = changeCtr;
        public int ItemId { get; } = itemId;
        public int PoolType { get; } = poolType;
        public decimal Quantity { get; } = quantity;
        public bool IsClosed { get; } = isClosed;
    }

    // Base of the sequence-number and identifier-sequence changes; IdentifierSequenceKey groups them.
    public abstract class SequenceNumberBusinessOperation(ISAPISequenceNumber sequenceNumber, ISAPIIdentifierSequence identifierSequence) : IBusinessOperation
    {
        /// <summary>
        /// Both references are stored as given, and neither is checked for null.
        /// </summary>
        public ISAPISequenceNumber SequenceNumber { get; } = sequenceNumber;
        public ISAPIIdentifierSequence IdentifierSequence { get; } = identifierSequence;
    }

    /// <summary>
    /// Built from the two entities directly, like IdentifierSequenceChangedBusinessOperation;
    /// Program adds two of these that share one identifier sequence.
    /// </summary>
    public class SequenceNumberChangedBusinessOperation(ISAPISequenceNumber sequenceNumber, ISAPIIdentifierSequence identifierSequence)
        : SequenceNumberBusinessOperation(sequenceNumber, identifierSequence) { }

    /// <summary>
    /// Copies the two references out of another sequence operation of any kind, so both operations
    /// point at the same entity objects; a null operation throws NullReferenceException during
    /// construction.
    /// </summary>
    public class SequenceNumberUpdateBusinessOperation(SequenceNumberBusinessOperation operation)
        : SequenceNumberBusinessOperation(operation.SequenceNumber, operation.IdentifierSequence) { }

    public class IdentifierSequenceChangedBusinessOperation(ISAPISequenceNumber sequenceNumber, ISAPIIdentifierSequence identifierSequence)
        : SequenceNumberBusinessOperation(sequenceNumber, identifierSequence) { }

    /// <summary>
    /// Built from another operation the same way as SequenceNumberUpdateBusinessOperation.
    /// </summary>
    public class IdentifierSequenceUpdateBusinessOperation(SequenceNumberBusinessOperation operation)
        : SequenceNumberBusinessOperation(operation.SequenceNumber, operation.IdentifierSequence)
    {
        /// <summary>
        /// Read from IdentifierSequence.SequenceType on every access rather than stored, so it
        /// follows later changes to that entity and throws if IdentifierSequence is null.
        /// </summary>
        public IdentifierSequenceEventType EventType => IdentifierSequence.SequenceType;
    }

    /// <summary>
    /// A plain id and number, with no entity references.
    /// </summary>
    public class SequenceNumberUpdateLastNumberBusinessOperation(int id, int number) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int Number { get; } = number;
    }

    // Base of the per-account sequence changes; AccountIdentifierSequenceKey groups them.
    public abstract class AccountIdentifierSequenceBusinessOperation(ISAPISequenceNumber sequenceNumber, ISAPIAccountIdentifierSequence identifierSequence) : IBusinessOperation
    {
        /// <summary>
        /// Stored as given, as in the other sequence base.
        /// </summary>
        public ISAPISequenceNumber SequenceNumber { get; } = sequenceNumber;
        public ISAPIAccountIdentifierSequence IdentifierSequence { get; } = identifierSequence;
    }

    /// <summary>
    /// The only subclass of the account sequence base here.
    /// </summary>
    public class AccountIdentifierSequenceChangedBusinessOperation(ISAPISequenceNumber sequenceNumber, ISAPIAccountIdentifierSequence identifierSequence)
        : AccountIdentifierSequenceBusinessOperation(sequenceNumber, identifierSequence) { }

    /// <summary>
    /// Keyed by id, entitlement category and payroll year.
    /// </summary>
    public class EmployeePayrollDetailsEntitlementAccrualUpdateBusinessOperation(int id, int entitlementPayrollCategoryId, int payrollYear, decimal amount) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int EntitlementPayrollCategoryId { get; } = entitlementPayrollCategoryId;
        public int PayrollYear { get; } = payrollYear;
        public decimal Amount { get; } = amount;
    }

    /// <summary>
    /// The line type is a plain int.
    /// </summary>
    public class EmployeePayrollDetailLineUpdatePayrollCategoryBusinessOperation(int employeePayrollDetailId, int payrollCategoryId, int employeePayrollDetailsLineType) : IBusinessOperation
    {
        public int EmployeePayrollDetailId { get; } = employeePayrollDetailId;
        public int PayrollCategoryId { get; } = payrollCategoryId;
        public int EmployeePayrollDetailsLineType { get; } = employeePayrollDetailsLineType;
    }

    // Its key members are copied into the database command's key through IEmployeePayrollCategoryRegisterKey.
    public class EmployeePayrollCategoryRegisterUpdateActivityBusinessOperation(int employeeId, int payrollCategoryId, int year, int month, decimal amount)
        : IBusinessOperation, IEmployeePayrollCategoryRegisterKey
    {
        public int EmployeeId { get; } = employeeId;
        public int PayrollCategoryId { get; } = payrollCategoryId;
        public int Year { get; } = year;
        public int Month { get; } = month;
        public decimal Amount { get; } = amount;
    }

    /// <summary>
    /// Members take the implicit values 0 to 3 in declaration order, so inserting or reordering
    /// names changes the numbers of existing ones.
    /// </summary>
    public enum PaymentFrequency { Weekly, Fortnightly, TwiceAMonth, Monthly }

    /// <summary>
    /// A string key with one value; the next two operations follow the same key-and-value shape.
    /// </summary>
    public class PayRunSaveFilterFlagForPaymentFrequencyBusinessOperation(string key, PaymentFrequency paymentFrequency) : IBusinessOperation
    {
        public string Key { get; } = key;
        public PaymentFrequency PaymentFrequency { get; } = paymentFrequency;
    }

    public class PayRunSaveFilterFlagForMultipleEmployeesBusinessOperation(string key, bool multipleEmployees) : IBusinessOperation
    {
        public string Key { get; } = key;
        public bool MultipleEmployees { get; } = multipleEmployees;
    }

    public class UpdateCompanyPropertiesMigratingSuperannuationGuarantee2022BusinessOperations(string key, bool valueBool) : IBusinessOperation
    {
        public string Key { get; } = key;
        public bool ValueBool { get; } = valueBool;
    }

    /// <summary>
    /// Wraps one employee payment template.
    /// </summary>
    public class PayRunEmployeeTemplateOperation(IEmployeePaymentTemplate instance) : IBusinessOperation
    {
        public IEmployeePaymentTemplate Instance { get; } = instance;
    }

    /// <summary>
    /// A pay run seen only through its PayPeriodEnd.
    /// </summary>
    public interface IPayRun
    {
        DateTime PayPeriodEnd { get; }
    }

    /// <summary>
    /// The dictionary is stored by reference, keyed by int, with payroll detail projections as
    /// values.
    /// </summary>
    public class NeedCheckSGAmountForUnderEighteenEmployeeOperation(IPayRun payRun, IDictionary<int, IEmployeePayrollDetailProjection> employeePayrollDetails) : IBusinessOperation
    {
        public IPayRun PayRun { get; } = payRun;
        public IDictionary<int, IEmployeePayrollDetailProjection> EmployeePayrollDetails { get; } = employeePayrollDetails;
    }
}
