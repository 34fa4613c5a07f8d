/*
 * Defines the read-only shapes through which accounts, balances, categories, identifier sequences,
 * tax transactions, inventory pools and transactions, and sale and purchase lines are exposed,
 * along with enums whose explicit values stand for stored type codes. Most interfaces repeat Id,
 * IsNew and a ChangeCtr byte array beside their own data. Sale and purchase lines each extend a
 * small base interface, and a line kind takes on ITaxableLine only where it declares it.
 * AccountBalance, Category and SaleEvent implement three of the interfaces with public setters, so
 * code holding the class can fill them in while code holding the interface can only read.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.BusinessLayer.API;
using VALNEVIK.Huxley.Services.API.Events;

namespace VALNEVIK.Huxley.Services.API.Entities
{
    /// <summary>
    /// The values are fixed explicitly: CashPayment is 3, Sale 9 and SuperannuationPayment 18.
    /// Casting another int, such as 4, gives an unnamed value of the enum without an error, so
    /// switches over these values need a default branch.
    /// </summary>
    public enum BusinessEventType { CashPayment = 3, Sale = 9, SuperannuationPayment = 18 }
    /// <summary>
    /// This is a separate enum from BusinessEventType even where the numbers agree. Both give
    /// CashPayment the value 3, but comparing members of the two enums needs an explicit cast.
    /// </summary>
    public enum BusinessEventLineType { CashPayment = 3, CashPaymentLine = 4, BankAccount = 8, PaySuperannuation = 18 }
    // Component types stored in the tax transaction component's Type column.
    public enum SAPICoreComponentType { TaxTransaction, Claimable, Expensed, Cost }
    /// <summary>
    /// Withheld carries 4, a value no member of SAPICoreComponentType uses, because that enum's
    /// implicit values run from TaxTransaction at 0 to Cost at 3.
    /// </summary>
    public enum TaxTransactionComponentType { Withheld = 4 }

    /// <summary>
    /// Describes one audit record: the resource touched (ResourceId, ResourceName, ResourceType),
    /// the Operation with OldValue and NewValue as strings, and the session and user identifiers in
    /// effect. All members are getters, so nothing here can change a record.
    /// </summary>
    public interface IAuditHistory : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int ResourceId { get; }
        string ResourceName { get; }
        string ResourceType { get; }
        DateTime DateCreated { get; }
        string OldValue { get; }
        string NewValue { get; }
        string Operation { get; }
        string ProductOrigin { get; }
        string CorrelationId { get; }
        string SessionId { get; }
        string AuthenticationUserId { get; }
        string FileLevelUserName { get; }
        string Metadata { get; }
        string EntityType { get; }
        string LoggedInUserEmail { get; }
    }
    /// <summary>
    /// Adds local details to IAccount. OpeningBalance is a plain decimal and never null, while
    /// OpeningBalanceForeign, ForeignCurrencyId, TaxCodeId and ParentAccountId are nullable, so a
    /// consumer must check those before use.
    /// </summary>
    public interface ISAPIAccount : IAccount
    {
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? ForeignCurrencyId { get; }
        int? TaxCodeId { get; }
        int? ParentAccountId { get; }
        string AccountDescription { get; }
        string AccountNumber { get; }
        string AccountantLinkCode { get; }
        int Level { get; }
        int ClassificationForStatementOfCashFlow { get; }
        bool DisplayInLocalCurrency { get; }
        bool IsHeader { get; }
        bool IsSystem { get; }
        decimal OpeningBalance { get; }
        decimal? OpeningBalanceForeign { get; }
        DateTime? LastModified { get; }
        bool ReportSubtotal { get; }
    }
    public interface ISAPIAccountBalance : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int AccountId { get; }
        int? ForeignCurrencyId { get; }
        decimal CurrentBalance { get; }
        decimal? CurrentBalanceForeign { get; }
    }
    /// <summary>
    /// Unlike its neighbours, this interface has no Id, IsNew or ChangeCtr. BankAccountType is a
    /// bare int rather than an enum, so the type does not check its range.
    /// </summary>
    public interface ISAPIAccountBankDetail
    {
        string BankCode { get; }
        string CompanyTradingName { get; }
        bool CreateBankFile { get; }
        int? DirectEntryUserId { get; }
        bool IncludeSelfBalancingTransaction { get; }
        int BankAccountType { get; }
    }
    public interface ISAPIIdentifierSequence
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? MaxValue { get; }
        string Prefix { get; }
        string FormatSpecifier { get; }
        IdentifierSequenceEventType SequenceType { get; }
    }
    public interface ISAPIAccountIdentifierSequence : ISAPIIdentifierSequence
    {
        int AccountId { get; }
    }
    public interface ISAPISequenceNumber
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int LastNumber { get; }
    }
    /// <summary>
    /// Joins IBankFeedJournalLine with IAggregateRoot and adds IsNew, so a bank feed journal line
    /// can be handled as an aggregate root.
    /// </summary>
    public interface ISAPIBankFeedJournalLine : IBankFeedJournalLine, IAggregateRoot
    {
        bool IsNew { get; }
    }
    public interface ISAPICategory : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        string Name { get; }
        string Identifier { get; }
        string Description { get; }
        bool IsActive { get; }
    }
    /// <summary>
    /// EffectiveTaxAmount is nullable while EffectiveTaxAmountForeign is not, so only the local
    /// amount needs a null check.
    /// </summary>
    public interface ISAPITaxTransaction
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        DateTime Date { get; }
        bool IsCollected { get; }
        int? TaxCodeId { get; }
        decimal? EffectiveTaxAmount { get; }
        decimal EffectiveTaxAmountForeign { get; }
        /// <summary>
        /// The list is typed as the base component interface. Elements may be the claimable,
        /// expensed or withheld kinds below, and a reader reaches their extra members only by
        /// testing the run-time type.
        /// </summary>
        IList<ISAPITaxTransactionComponent> Component { get; }
    }
    /// <summary>
    /// Each amount pairs an IMutableAmount for the local value with a nullable decimal for the
    /// foreign one: Amount with AmountForeign, CalculatedTaxAmount with CalculatedTaxAmountForeign,
    /// TaxBasisAmount with TaxBasisAmountForeign, and Threshold with ThresholdForeign.
    /// </summary>
    public interface ISAPITaxTransactionComponent
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? TaxCodeId { get; }
        decimal? Rate { get; }
        IMutableAmount Amount { get; }
        IMutableAmount CalculatedTaxAmount { get; }
        IMutableAmount TaxBasisAmount { get; }
        IMutableAmount Threshold { get; }
        decimal? AmountForeign { get; }
        decimal? CalculatedTaxAmountForeign { get; }
        decimal? TaxBasisAmountForeign { get; }
        decimal? ThresholdForeign { get; }
    }
    /// <summary>
    /// Claimable and withheld components add a nullable AccountId to the base. The expensed kind
    /// adds nothing and differs only by its type.
    /// </summary>
    public interface ISAPIClaimableComponent : ISAPITaxTransactionComponent
    {
        int? AccountId { get; }
    }
    public interface ISAPIExpensedComponent : ISAPITaxTransactionComponent { }
    public interface ISAPIWithheldComponent : ISAPITaxTransactionComponent
    {
        int? AccountId { get; }
    }
    public interface ISAPIInventoryPool
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int ItemId { get; }
        int? LocationId { get; }
        int PoolType { get; }
        decimal Quantity { get; }
        decimal? ActualCost { get; }
        decimal? AverageCost { get; }
        bool IsClosed { get; }
    }
    /// <summary>
    /// Ties an inventory movement to its item and pool, and to a business event, a non-financial
    /// event and a reversed transaction through nullable ids. The interface does not require that
    /// any one of these ids be set.
    /// </summary>
    public interface ISAPIInventoryTransaction
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? BusinessEventId { get; }
        int? NonFinancialEventId { get; }
        int? ReversedTransactionId { get; }
        int ItemId { get; }
        int? AssetAccountId { get; }
        int? CostOfSalesAccountId { get; }
        int EntryType { get; }
        int InventoryTransactionType { get; }
        /// <summary>
        /// InventoryPoolId and TransactionInventoryPool are the only settable members, and they are
        /// separate properties. Nothing in this interface makes setting one change the other, so
        /// code that reassigns the pool should keep both in step.
        /// </summary>
        int InventoryPoolId { get; set; }
        ISAPIInventoryPool TransactionInventoryPool { get; set; }
        string Memo { get; }
        decimal Quantity { get; }
        decimal? UnitAmount { get; }
        DateTime TransactionDate { get; }
    }
    public interface ISAPIGeneralAccountingEventLine : ITaxableLine
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        bool IsCredit { get; }
        string Description { get; }
        int? JobId { get; }
        int LineNumber { get; }
        decimal? UnitCount { get; }
    }
    /// <summary>
    /// This is the common base for every sale line kind below. It carries only the shared identity
    /// members and Description, so a list typed by it, as in SaleEvent.Lines, must be cast to reach
    /// amounts or accounts.
    /// </summary>
    public interface ISAPISaleEventLineBase
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        string Description { get; }
    }
    /// <summary>
    /// In the plain sale line, UnitAmount is a nullable decimal, while the item line below uses
    /// IMutableAmount under the same name. Code handling both kinds therefore cannot share one
    /// UnitAmount read.
    /// </summary>
    public interface ISAPISaleEventLine : ISAPISaleEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        DateTime? Date { get; }
        int? JobId { get; }
        int LineNumber { get; }
        decimal? UnitCount { get; }
        string UnitOfMeasure { get; }
        decimal? UnitAmount { get; }
        decimal? UnitAmountForeign { get; }
        decimal? UnitAmountInclusive { get; }
        decimal? UnitAmountInclusiveForeign { get; }
        decimal? PercentDiscount { get; }
    }
    /// <summary>
    /// Adds a required ItemId and a nullable LocationId to the fields of the plain sale line.
    /// </summary>
    public interface ISAPISaleEventItemLine : ISAPISaleEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        DateTime? Date { get; }
        int ItemId { get; }
        int? JobId { get; }
        int? LocationId { get; }
        int LineNumber { get; }
        decimal? UnitCount { get; }
        string UnitOfMeasure { get; }
        IMutableAmount UnitAmount { get; }
        decimal? UnitAmountForeign { get; }
        decimal? UnitAmountInclusive { get; }
        decimal? UnitAmountInclusiveForeign { get; }
        decimal? PercentDiscount { get; }
    }
    /// <summary>
    /// Freight, miscellaneous and professional lines carry an account, a job and a LineNumber but
    /// no unit fields. Only the freight line also has AmountForeign, and only the other two have
    /// Date.
    /// </summary>
    public interface ISAPISaleEventFreightLine : ISAPISaleEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        int? JobId { get; }
        int LineNumber { get; }
    }
    /// <summary>
    /// Header and sub-total lines do not extend ITaxableLine and have no LineNumber. The header
    /// adds only a nullable Date.
    /// </summary>
    public interface ISAPISaleEventHeaderLine : ISAPISaleEventLineBase
    {
        DateTime? Date { get; }
    }
    public interface ISAPISaleEventMiscellaneousLine : ISAPISaleEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        DateTime? Date { get; }
        int? JobId { get; }
        int LineNumber { get; }
    }
    public interface ISAPISaleEventProfessionalLine : ISAPISaleEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        DateTime? Date { get; }
        int? JobId { get; }
        int LineNumber { get; }
    }
    public interface ISAPISaleEventSubTotalLine : ISAPISaleEventLineBase { }
    // The lines of a purchase share this base, as the sale lines share ISAPISaleEventLineBase.
    public interface ISAPIPurchaseEventLineBase
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        string Description { get; }
    }
    /// <summary>
    /// Every taxable purchase line kind adds IsReimbursed to the members its sale counterpart has.
    /// </summary>
    public interface ISAPIPurchaseEventLine : ISAPIPurchaseEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        bool IsReimbursed { get; }
        int? JobId { get; }
        int LineNumber { get; }
        decimal? UnitCount { get; }
        string UnitOfMeasure { get; }
        decimal? UnitAmount { get; }
        decimal? UnitAmountForeign { get; }
        decimal? UnitAmountInclusive { get; }
        decimal? UnitAmountInclusiveForeign { get; }
        decimal? PercentDiscount { get; }
    }
    public interface ISAPIPurchaseEventMiscellaneousLine : ISAPIPurchaseEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        bool IsReimbursed { get; }
        int? JobId { get; }
        int LineNumber { get; }
    }
    public interface ISAPIPurchaseEventProfessionalLine : ISAPIPurchaseEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        DateTime? Date { get; }
        bool IsReimbursed { get; }
        int? JobId { get; }
        int LineNumber { get; }
    }
    /// <summary>
    /// Unlike ISAPISaleEventSubTotalLine, the purchase sub-total line has a LineNumber, though it
    /// still does not extend ITaxableLine.
    /// </summary>
    public interface ISAPIPurchaseEventSubTotalLine : ISAPIPurchaseEventLineBase
    {
        int LineNumber { get; }
    }

    /// <summary>
    /// A plain property bag for ISAPIAccountBalance. ChangeCtr returns the same array that was set,
    /// so changing its bytes changes what every holder of this object sees.
    /// </summary>
    public class AccountBalance : ISAPIAccountBalance
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public int AccountId { get; set; }
        public int? ForeignCurrencyId { get; set; }
        public decimal CurrentBalance { get; set; }
        public decimal? CurrentBalanceForeign { get; set; }
    }
    public class Category : ISAPICategory
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }
    /// <summary>
    /// A mutable implementation of ISAPISaleEvent that does no validation or calculation. Every
    /// value, including Amount and the lines, is whatever the caller assigns, and Amount,
    /// AllocatedAmount, CreditTerms and Properties stay null until set.
    /// </summary>
    public class SaleEvent : ISAPISaleEvent
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public Guid UID { get; set; }
        public string EventId { get; set; }
        public int? ConnectedBusinessEventId { get; set; }
        public int? ReversalBusinessEventId { get; set; }
        public int? AccountId { get; set; }
        public int? ActivitySlipTransactionId { get; set; }
        public int? ActivityTransactionId { get; set; }
        public string Address { get; set; }
        public IMutableAmount Amount { get; set; }
        public decimal? AmountForeign { get; set; }
        public IMutableAmount AllocatedAmount { get; set; }
        public int? BFCreationRuleId { get; set; }
        public int? CardId { get; set; }
        public int? CategoryId { get; set; }
        public string Comment { get; set; }
        public ITerm CreditTerms { get; set; }
        public decimal? CurrencyExchangeRate { get; set; }
        public string ForeignCurrencyCode { get; set; }
        public int? ForeignCurrencyId { get; set; }
        public DateTime? DateClosed { get; set; }
        public DateTime DateOccurred { get; set; }
        public int DocumentActionIntended { get; set; }
        public int DocumentActionPerformed { get; set; }
        public bool IsDeposited { get; set; }
        public bool IsFinanciallyDeletable { get; set; }
        public bool IsFinanciallyEditable { get; set; }
        /// <summary>
        /// Lines and PaymentSchedules start as empty lists, so a new SaleEvent can be iterated or
        /// added to at once. Assigning null replaces the list and removes that guarantee.
        /// </summary>
        public IList<ISAPISaleEventLineBase> Lines { get; set; } = new List<ISAPISaleEventLineBase>();
        public IList<IInvoicePaymentSchedule> PaymentSchedules { get; set; } = new List<IInvoicePaymentSchedule>();
        public string Memo { get; set; }
        public VoucherOrigin Origin { get; set; }
        public DateTime? PromisedDate { get; set; }
        public IDictionary<string, PropertyObject> Properties { get; set; }
        public string ReferenceForCard { get; set; }
        public int? ReferralSourceId { get; set; }
        public int? SalesPersonId { get; set; }
        public int? ShippingMethodId { get; set; }
        public int? SourceSaleOrderId { get; set; }
        public int? SourceSaleQuoteId { get; set; }
        public int? SourceTemplateId { get; set; }
        public int? OnlinePaymentMethod { get; set; }
    }
}
