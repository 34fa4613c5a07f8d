/*
 * LLBLGen Pro entity classes, one per stored record shape. Each class hands a list of field names
 * to the shared base and exposes typed properties that read and write those fields through the
 * base's GetValue and SetValue. Most classes keep their names in a static array: RecordId first
 * when present, the rest in ordinal alphabetical order, and ChangeCtr last. Four classes instead
 * take the member names of a field index enum. Related records appear as two kinds of member:
 * single references held as ordinary auto-properties outside the field list, and child collections
 * created together with the entity.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    using System;
    using System.Runtime.CompilerServices;
    using SD.LLBLGen.Pro.ORMSupportClasses;

    // Each entity lists its fields in their fixed order; a typed property reads and writes the field of its own name.
    public abstract class CommonEntityBase : EntityBase2
    {
        /// <summary>
        /// Passes the subclass's name list straight to EntityBase2. Every subclass calls this from
        /// its parameterless constructor, so the list is in place before the derived constructor
        /// body or any property runs.
        /// </summary>
        protected CommonEntityBase(string[] fieldNames) : base(fieldNames) { }
        /// <summary>
        /// CallerMemberName makes the compiler supply the calling property's name. Inside
        /// RecordId's getter, Get&lt;int&gt;() becomes GetValue&lt;int&gt;("RecordId"). Renaming a
        /// property therefore changes the field key it reads unless the matching entry in the name
        /// list is renamed too. Passing an explicit field argument overrides the supplied name.
        /// </summary>
        protected T Get<T>([CallerMemberName] string field = null) => GetValue<T>(field);
        /// <summary>
        /// The value parameter is typed object, so int, decimal, bool and Guid arguments are boxed
        /// before SetValue receives them. The field name comes from the calling setter, exactly as
        /// in Get.
        /// </summary>
        protected void Set(object value, [CallerMemberName] string field = null) => SetValue(field, value);
    }

    /// <summary>
    /// Six names, from RecordId at index 0 to ChangeCtr at index 5. The typed properties cover the
    /// first five; ChangeCtr has no typed property in this class.
    /// </summary>
    public class AccountBalanceEntity : CommonEntityBase
    {
        /// <summary>
        /// Static and readonly, so one array is shared by every AccountBalanceEntity. The reference
        /// cannot be replaced, but its elements could still be overwritten, which would change the
        /// names for every instance at once.
        /// </summary>
        private static readonly string[] FieldNames = { "RecordId", "AccountId", "CurrentBalance", "CurrentBalanceForeign", "ForeignCurrencyId", "ChangeCtr" };
        /// <summary>
        /// Hands the shared array to the base; every class below with a static list repeats this
        /// pattern.
        /// </summary>
        public AccountBalanceEntity() : base(FieldNames) { }
        /// <summary>
        /// Reading RecordId calls Get&lt;int&gt;() with the key "RecordId", the name at index 0.
        /// Assigning it boxes the int and passes the same key to SetValue.
        /// </summary>
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountId { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// Both balance columns are nullable decimals, unlike the non-nullable
        /// ConversionOpeningBalance on AccountEntity.
        /// </summary>
        public decimal? CurrentBalance { get => Get<decimal?>(); set => Set(value); }
        public decimal? CurrentBalanceForeign { get => Get<decimal?>(); set => Set(value); }
        public int? ForeignCurrencyId { get => Get<int?>(); set => Set(value); }
    }

    /// <summary>
    /// Ten names, with ChangeCtr at index 9. BankingDetailsId holds the key of the linked banking
    /// row, and BankingDetail below holds the object; nothing in this class keeps the two in step.
    /// </summary>
    public class AccountBankDetailEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AccountRecordId", "BankAccountType", "BankCode", "BankingDetailsId", "CompanyTradingName", "CreateBankFile", "DirectEntryUserId", "IncludeSelfBalancingTransaction", "ChangeCtr" };
        public AccountBankDetailEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountRecordId { get => Get<int?>(); set => Set(value); }
        public int BankAccountType { get => Get<int>(); set => Set(value); }
        public string BankCode { get => Get<string>(); set => Set(value); }
        public int? BankingDetailsId { get => Get<int?>(); set => Set(value); }
        public string CompanyTradingName { get => Get<string>(); set => Set(value); }
        public bool CreateBankFile { get => Get<bool>(); set => Set(value); }
        public int? DirectEntryUserId { get => Get<int?>(); set => Set(value); }
        public bool IncludeSelfBalancingTransaction { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// A plain auto-property that is not in the field list, so it bypasses GetValue and
        /// SetValue. It stays null until a caller, or the callback in BankingDetailEntity's
        /// collection, assigns it.
        /// </summary>
        public BankingDetailEntity BankingDetail { get; set; }
    }

    /// <summary>
    /// 27 names, from RecordId at index 0 to ChangeCtr at 26, in ordinal order; this is why
    /// AccountantLinkCode, with a lower-case a after Account, follows AccountNumber. Several
    /// columns are named differently from the business Account: AcctType/AccountType,
    /// SubAcctType/SubType, ChartLevel/Level, ParentPtr/ParentAccountId, TaxCodeRecordId/TaxCodeId
    /// and ConversionOpeningBalance/OpeningBalance. Copying between them cannot rely on matching
    /// names.
    /// </summary>
    public class AccountEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AccountDescription", "AccountName", "AccountNumber", "AccountantLinkCode", "AcctType", "ChartLevel", "ClassificationForStatementOfCashFlow", "ConversionOpeningBalance", "ConversionOpeningBalanceForeign", "DisplayInLocalCurrency", "ForeignCurrencyId", "Identifier", "IsHeader", "IsImmutable", "IsSystem", "IsVisible", "LastCheckNumber", "LastModified", "LastReconcileDate", "ParentPtr", "PostingDisabled", "ReportSubtotal", "SubAcctType", "TaxCodeRecordId", "Uid", "ChangeCtr" };
        public AccountEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string AccountDescription { get => Get<string>(); set => Set(value); }
        public string AccountName { get => Get<string>(); set => Set(value); }
        public string AccountNumber { get => Get<string>(); set => Set(value); }
        public string AccountantLinkCode { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// AcctType, ChartLevel and ClassificationForStatementOfCashFlow are short here, the same
        /// width IAccountProjection uses for Level and the classification. The business Account
        /// holds the classification and Level as int.
        /// </summary>
        public short AcctType { get => Get<short>(); set => Set(value); }
        public short ChartLevel { get => Get<short>(); set => Set(value); }
        public short ClassificationForStatementOfCashFlow { get => Get<short>(); set => Set(value); }
        /// <summary>
        /// The local opening balance is non-nullable while its foreign partner is nullable, the
        /// same split IAccountProjection and the business Account use.
        /// </summary>
        public decimal ConversionOpeningBalance { get => Get<decimal>(); set => Set(value); }
        public decimal? ConversionOpeningBalanceForeign { get => Get<decimal?>(); set => Set(value); }
        public bool DisplayInLocalCurrency { get => Get<bool>(); set => Set(value); }
        public int? ForeignCurrencyId { get => Get<int?>(); set => Set(value); }
        public string Identifier { get => Get<string>(); set => Set(value); }
        public bool IsHeader { get => Get<bool>(); set => Set(value); }
        public bool IsImmutable { get => Get<bool>(); set => Set(value); }
        public bool IsSystem { get => Get<bool>(); set => Set(value); }
        public bool IsVisible { get => Get<bool>(); set => Set(value); }
        public int? LastCheckNumber { get => Get<int?>(); set => Set(value); }
        public DateTime? LastModified { get => Get<DateTime?>(); set => Set(value); }
        public DateTime? LastReconcileDate { get => Get<DateTime?>(); set => Set(value); }
        /// <summary>
        /// ParentPtr is a nullable int key that the business Account and IAccountProjection expose
        /// under the name ParentAccountId.
        /// </summary>
        public int? ParentPtr { get => Get<int?>(); set => Set(value); }
        public bool PostingDisabled { get => Get<bool>(); set => Set(value); }
        public bool ReportSubtotal { get => Get<bool>(); set => Set(value); }
        public short SubAcctType { get => Get<short>(); set => Set(value); }
        public int? TaxCodeRecordId { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// Uid is the Guid field at index 25; IAccountProjection exposes it as UID.
        /// </summary>
        public Guid Uid { get => Get<Guid>(); set => Set(value); }
        /// <summary>
        /// Get-only and created with the entity, so it is never null and cannot be swapped for
        /// another collection; children are added to it in place. Unlike BankingDetailEntity's
        /// collection, it is built without a callback.
        /// </summary>
        public EntityCollection<AccountBankDetailEntity> AccountBankDetails { get; } = new();
    }

    /// <summary>
    /// Eleven names, RecordId first and ChangeCtr last. Activity13Period comes straight after
    /// Activity because a prefix sorts before any longer name. Month and Year are separate nullable
    /// ints rather than a date, so they compare as numbers. The four Activity and Adjustment
    /// amounts are non-nullable decimals, while UnitCount is decimal?.
    /// </summary>
    public class AccountRegisterEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AccountId", "Activity", "Activity13Period", "Adjustment", "Adjustment13Period", "LastModified", "Month", "UnitCount", "Year", "ChangeCtr" };
        public AccountRegisterEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountId { get => Get<int?>(); set => Set(value); }
        public decimal Activity { get => Get<decimal>(); set => Set(value); }
        public decimal Activity13Period { get => Get<decimal>(); set => Set(value); }
        public decimal Adjustment { get => Get<decimal>(); set => Set(value); }
        public decimal Adjustment13Period { get => Get<decimal>(); set => Set(value); }
        public DateTime? LastModified { get => Get<DateTime?>(); set => Set(value); }
        public int? Month { get => Get<int?>(); set => Set(value); }
        public decimal? UnitCount { get => Get<decimal?>(); set => Set(value); }
        public int? Year { get => Get<int?>(); set => Set(value); }
    }

    /// <summary>
    /// Has no RecordId field: only a date, a memo and ChangeCtr, so there is no typed key on the
    /// class. BusinessEventEntity reaches it both through its ActivitySlipTransactionId column and
    /// through its ActivitySlipTransaction reference.
    /// </summary>
    public class ActivitySlipTransactionEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "ActivitySlipTransactionDate", "Memo", "ChangeCtr" };
        public ActivitySlipTransactionEntity() : base(FieldNames) { }
        public DateTime? ActivitySlipTransactionDate { get => Get<DateTime?>(); set => Set(value); }
        public string Memo { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Lines start empty with the entity and are filled in place.
        /// </summary>
        public EntityCollection<ActivitySlipTransactionLineEntity> ActivitySlipTransactionLines { get; } = new();
    }

    /// <summary>
    /// Each line pairs a non-nullable ActivitySlipId with a nullable PaidToEmployeeAmount.
    /// IPayRunTimeAllocationData, by contrast, keeps ActivitySlipId nullable.
    /// </summary>
    public class ActivitySlipTransactionLineEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "ActivitySlipId", "PaidToEmployeeAmount", "ChangeCtr" };
        public ActivitySlipTransactionLineEntity() : base(FieldNames) { }
        public int ActivitySlipId { get => Get<int>(); set => Set(value); }
        public decimal? PaidToEmployeeAmount { get => Get<decimal?>(); set => Set(value); }
    }

    /// <summary>
    /// 17 names, from RecordId at index 0 to ChangeCtr at 16. OldValue, NewValue and Metadata are
    /// plain strings, so any structured content must be turned into text before it is set.
    /// ResourceId is the only numeric reference to the changed resource, alongside the text columns
    /// ResourceName and ResourceType.
    /// </summary>
    public class AuditHistoryEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AuthenticationUserId", "CorrelationId", "DateCreated", "EntityType", "FileLevelUserName", "LoggedInUserEmail", "Metadata", "NewValue", "OldValue", "Operation", "ProductOrigin", "ResourceId", "ResourceName", "ResourceType", "SessionId", "ChangeCtr" };
        public AuditHistoryEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string AuthenticationUserId { get => Get<string>(); set => Set(value); }
        public string CorrelationId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// DateCreated is nullable, so an audit row can exist without a creation time being set.
        /// </summary>
        public DateTime? DateCreated { get => Get<DateTime?>(); set => Set(value); }
        public string EntityType { get => Get<string>(); set => Set(value); }
        public string FileLevelUserName { get => Get<string>(); set => Set(value); }
        public string LoggedInUserEmail { get => Get<string>(); set => Set(value); }
        public string Metadata { get => Get<string>(); set => Set(value); }
        public string NewValue { get => Get<string>(); set => Set(value); }
        public string OldValue { get => Get<string>(); set => Set(value); }
        public string Operation { get => Get<string>(); set => Set(value); }
        public string ProductOrigin { get => Get<string>(); set => Set(value); }
        public int? ResourceId { get => Get<int?>(); set => Set(value); }
        public string ResourceName { get => Get<string>(); set => Set(value); }
        public string ResourceType { get => Get<string>(); set => Set(value); }
        public string SessionId { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Four names. BankFeedTransactionId is int? here, though IBankFeedJournalLineProjection reads
    /// it as int, so a null column has to be resolved when projecting. These rows hang off
    /// JournalLineEntity.BankFeedJournalLines.
    /// </summary>
    public class BankFeedJournalLineEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "BankFeedTransactionId", "MatchingType", "ChangeCtr" };
        public BankFeedJournalLineEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? BankFeedTransactionId { get => Get<int?>(); set => Set(value); }
        public int? MatchingType { get => Get<int?>(); set => Set(value); }
    }

    /// <summary>
    /// Eleven names. AbaaccountNumber keeps the column's casing, which differs from
    /// ABAAccountNumber on the business BankingDetails. Because the getter's name is the field key,
    /// the property cannot be renamed on its own.
    /// </summary>
    public class BankingDetailEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AbaaccountNumber", "AccountName", "AccountNumber", "BankName", "BankNumber", "Detail1", "Detail2", "Detail3", "FinancialInstitutionName", "ChangeCtr" };
        /// <summary>
        /// The collection is created in the constructor rather than by an initializer because its
        /// callback captures this, which a property initializer cannot reference. The callback sets
        /// a detail's BankingDetail to this entity, so any detail the collection runs it on points
        /// back here. When it runs is up to EntityCollection.
        /// </summary>
        public BankingDetailEntity() : base(FieldNames) => AccountBankDetails = new(detail => detail.BankingDetail = this);
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string AbaaccountNumber { get => Get<string>(); set => Set(value); }
        public string AccountName { get => Get<string>(); set => Set(value); }
        public string AccountNumber { get => Get<string>(); set => Set(value); }
        public string BankName { get => Get<string>(); set => Set(value); }
        public string BankNumber { get => Get<string>(); set => Set(value); }
        public string Detail1 { get => Get<string>(); set => Set(value); }
        public string Detail2 { get => Get<string>(); set => Set(value); }
        public string Detail3 { get => Get<string>(); set => Set(value); }
        public string FinancialInstitutionName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Get-only with no initializer, so its only assignment is the one in the constructor
        /// above.
        /// </summary>
        public EntityCollection<AccountBankDetailEntity> AccountBankDetails { get; }
    }

    /// <summary>
    /// Takes its names from Enum.GetNames(typeof(BusinessEventFieldIndex)), which returns the
    /// enum's member names ordered by their numeric values. Each typed property below must
    /// therefore match an enum member name, and changing the enum's values reorders the list. The
    /// entity also owns six child collections and four single references: activity-slip
    /// transaction, payment detail, term and time-sheet transaction.
    /// </summary>
    public class BusinessEventEntity : CommonEntityBase
    {
        /// <summary>
        /// Enum.GetNames returns a new array on each call, so each BusinessEventEntity gets its own
        /// copy of the names instead of sharing one static array.
        /// </summary>
        public BusinessEventEntity() : base(Enum.GetNames(typeof(BusinessEventFieldIndex))) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountId { get => Get<int?>(); set => Set(value); }
        public int? ActivitySlipTransactionId { get => Get<int?>(); set => Set(value); }
        public int? ActivityTransactionId { get => Get<int?>(); set => Set(value); }
        public string Address { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Allocated, applied and cached amounts each come as a local decimal? and a Foreign
        /// partner. All of them are nullable, unlike the IMutableAmount values on the business
        /// events.
        /// </summary>
        public decimal? AllocatedAmount { get => Get<decimal?>(); set => Set(value); }
        public decimal? AllocatedAmountForeign { get => Get<decimal?>(); set => Set(value); }
        public decimal? AppliedAmount { get => Get<decimal?>(); set => Set(value); }
        public decimal? AppliedAmountForeign { get => Get<decimal?>(); set => Set(value); }
        /// <summary>
        /// Spelled BfcreationRuleId here and BFCreationRuleId on the business events, so the names
        /// do not match letter for letter.
        /// </summary>
        public int? BfcreationRuleId { get => Get<int?>(); set => Set(value); }
        public decimal? CachedAmount { get => Get<decimal?>(); set => Set(value); }
        public decimal? CachedAmountForeign { get => Get<decimal?>(); set => Set(value); }
        public DateTime? CachedDateClosed { get => Get<DateTime?>(); set => Set(value); }
        public decimal? CachedTaxAmount { get => Get<decimal?>(); set => Set(value); }
        public decimal? CachedTaxAmountForeign { get => Get<decimal?>(); set => Set(value); }
        public string CardCompanyName { get => Get<string>(); set => Set(value); }
        public string CardFirstName { get => Get<string>(); set => Set(value); }
        public int? CardId { get => Get<int?>(); set => Set(value); }
        public string CardLastName { get => Get<string>(); set => Set(value); }
        public int? CategoryId { get => Get<int?>(); set => Set(value); }
        public bool ChequeAlreadyPrinted { get => Get<bool>(); set => Set(value); }
        public string Comment { get => Get<string>(); set => Set(value); }
        public int? ConnectedBusinessEventId { get => Get<int?>(); set => Set(value); }
        public decimal? CurrencyExchangeRate { get => Get<decimal?>(); set => Set(value); }
        /// <summary>
        /// Nullable here, although the business cash events hold DateOccurred as a non-nullable
        /// DateTime.
        /// </summary>
        public DateTime? DateOccurred { get => Get<DateTime?>(); set => Set(value); }
        public bool DateOccurredIs13Period { get => Get<bool>(); set => Set(value); }
        public int? DeliveryAction { get => Get<int?>(); set => Set(value); }
        public int? DeliveryIntention { get => Get<int?>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public int EmployeePaymentMethod { get => Get<int>(); set => Set(value); }
        public int? EtpReason { get => Get<int?>(); set => Set(value); }
        public string ForeignCurrencyCode { get => Get<string>(); set => Set(value); }
        public int? ForeignCurrencyId { get => Get<int?>(); set => Set(value); }
        public bool IsDeletable { get => Get<bool>(); set => Set(value); }
        public bool IsDeposited { get => Get<bool>(); set => Set(value); }
        public bool IsEditable { get => Get<bool>(); set => Set(value); }
        public bool IsElectronicallyProcessed { get => Get<bool>(); set => Set(value); }
        public bool IsExcludedFromReportablePayments { get => Get<bool>(); set => Set(value); }
        public bool IsSystem { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// LifecycleUid and Uid are separate Guids. LinkedDocumentEntity refers to events through a
        /// Guid named BusinessEventLifecycleUid rather than through RecordId.
        /// </summary>
        public Guid LifecycleUid { get => Get<Guid>(); set => Set(value); }
        public string Memo { get => Get<string>(); set => Set(value); }
        public int? NumberOfPayPeriods { get => Get<int?>(); set => Set(value); }
        public int? OnlinePaymentMethod { get => Get<int?>(); set => Set(value); }
        public int? PayPeriodCount { get => Get<int?>(); set => Set(value); }
        public DateTime? PayPeriodEnd { get => Get<DateTime?>(); set => Set(value); }
        public DateTime? PayPeriodStart { get => Get<DateTime?>(); set => Set(value); }
        public DateTime? PromisedDate { get => Get<DateTime?>(); set => Set(value); }
        public int? PurchaseOrigin { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// ReceiptPrinted is the only nullable bool in this class, so it has three states: true,
        /// false and null.
        /// </summary>
        public bool? ReceiptPrinted { get => Get<bool?>(); set => Set(value); }
        public string ReferenceForCard { get => Get<string>(); set => Set(value); }
        public int? ReferralSourceId { get => Get<int?>(); set => Set(value); }
        public int? ReversalBusinessEventId { get => Get<int?>(); set => Set(value); }
        public int SaleOrigin { get => Get<int>(); set => Set(value); }
        public int? SalesPersonId { get => Get<int?>(); set => Set(value); }
        public int? ShippingMethodId { get => Get<int?>(); set => Set(value); }
        public int? SourcePurchaseOrderId { get => Get<int?>(); set => Set(value); }
        public int? SourcePurchaseQuoteId { get => Get<int?>(); set => Set(value); }
        public int? SourceSaleOrderId { get => Get<int?>(); set => Set(value); }
        public int? SourceSaleQuoteId { get => Get<int?>(); set => Set(value); }
        public int? SourceTemplateId { get => Get<int?>(); set => Set(value); }
        public bool TaxablePaymentsReporting { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// Text01 to Text03 are three free-text columns, with same-named properties on
        /// CashPaymentEvent.
        /// </summary>
        public string Text01 { get => Get<string>(); set => Set(value); }
        public string Text02 { get => Get<string>(); set => Set(value); }
        public string Text03 { get => Get<string>(); set => Set(value); }
        public int? TransactionSource { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// Type is an int here but a byte on BusinessEventLineEntity and
        /// TaxTransactionComponentEntity.
        /// </summary>
        public int Type { get => Get<int>(); set => Set(value); }
        public Guid Uid { get => Get<Guid>(); set => Set(value); }
        public ActivitySlipTransactionEntity ActivitySlipTransaction { get; set; }
        /// <summary>
        /// All six child collections are get-only and start empty, so they are never null and are
        /// filled in place.
        /// </summary>
        public EntityCollection<BusinessEventLineEntity> BusinessEventLinesUsingParent { get; } = new();
        public EntityCollection<EmployeePaymentEventAllocationEntity> EmployeePaymentEventAllocations { get; } = new();
        public EntityCollection<EmployeePaymentEventLineEntity> EmployeePaymentEventLines { get; } = new();
        public EntityCollection<EmployeePaymentEventTimeAllocationEntity> EmployeePaymentEventTimeAllocations { get; } = new();
        public EntityCollection<EventPropertyEntity> EventProperties { get; } = new();
        public EntityCollection<InvoicePaymentScheduleEntity> InvoicePaymentSchedules { get; } = new();
        /// <summary>
        /// This and the three references around it are auto-properties outside the field list. They
        /// stay null until assigned, and setting one does not change any key column such as
        /// ActivitySlipTransactionId.
        /// </summary>
        public PaymentDetailEntity PaymentDetail { get; set; }
        public TermEntity Term { get; set; }
        public TimeSheetEntryTransactionEntity TimeSheetEntryTransaction { get; set; }
    }

    /// <summary>
    /// Also enum-driven, from BusinessEventLineFieldIndex, so a property's name must be a member of
    /// that enum. A line carries local and foreign unit amounts, inclusive and exclusive, plus keys
    /// to an account, item, job, location, superannuation fund and employee payment event or line,
    /// all nullable.
    /// </summary>
    public class BusinessEventLineEntity : CommonEntityBase
    {
        /// <summary>
        /// Like BusinessEventEntity, this builds a fresh names array for each new instance.
        /// </summary>
        public BusinessEventLineEntity() : base(Enum.GetNames(typeof(BusinessEventLineFieldIndex))) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountId { get => Get<int?>(); set => Set(value); }
        public decimal? Amount { get => Get<decimal?>(); set => Set(value); }
        public decimal? AmountForeign { get => Get<decimal?>(); set => Set(value); }
        public DateTime? Date { get => Get<DateTime?>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public int? EmployeePaymentEventId { get => Get<int?>(); set => Set(value); }
        public int? EmployeePaymentEventLineId { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// IsCredit is a non-nullable bool beside a nullable Amount, so a line's debit or credit
        /// side is stored apart from its value.
        /// </summary>
        public bool IsCredit { get => Get<bool>(); set => Set(value); }
        public bool IsReimbursed { get => Get<bool>(); set => Set(value); }
        public int? ItemId { get => Get<int?>(); set => Set(value); }
        public int? JobId { get => Get<int?>(); set => Set(value); }
        public int? LineNumber { get => Get<int?>(); set => Set(value); }
        public int? LocationId { get => Get<int?>(); set => Set(value); }
        public decimal? PercentDiscount { get => Get<decimal?>(); set => Set(value); }
        public int? SuperannuationFundId { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// TaxTransactionId is the key column and TaxTransaction below is the loaded object; the
        /// two are set independently.
        /// </summary>
        public int? TaxTransactionId { get => Get<int?>(); set => Set(value); }
        public byte Type { get => Get<byte>(); set => Set(value); }
        public decimal? UnitAmount { get => Get<decimal?>(); set => Set(value); }
        public decimal? UnitAmountForeign { get => Get<decimal?>(); set => Set(value); }
        /// <summary>
        /// These are four unit prices: exclusive and inclusive, each in local and foreign currency,
        /// all nullable.
        /// </summary>
        public decimal? UnitAmountInclusive { get => Get<decimal?>(); set => Set(value); }
        public decimal? UnitAmountInclusiveForeign { get => Get<decimal?>(); set => Set(value); }
        public decimal? UnitCount { get => Get<decimal?>(); set => Set(value); }
        public string UnitOfMeasure { get => Get<string>(); set => Set(value); }
        public TaxTransactionEntity TaxTransaction { get; set; }
    }

    /// <summary>
    /// Six names. CategoryNumber is a string, so it compares as text; under ordinal comparison "10"
    /// orders before "9". IsInactive is a non-nullable bool.
    /// </summary>
    public class CategoryEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "CategoryDescription", "CategoryName", "CategoryNumber", "IsInactive", "ChangeCtr" };
        public CategoryEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string CategoryDescription { get => Get<string>(); set => Set(value); }
        public string CategoryName { get => Get<string>(); set => Set(value); }
        public string CategoryNumber { get => Get<string>(); set => Set(value); }
        public bool IsInactive { get => Get<bool>(); set => Set(value); }
    }

    /// <summary>
    /// Four names; FormType is a non-nullable int and FormName a string.
    /// </summary>
    public class CompanyDefaultFormEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "FormName", "FormType", "ChangeCtr" };
        public CompanyDefaultFormEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string FormName { get => Get<string>(); set => Set(value); }
        public int FormType { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// One wide record of company settings with 107 typed properties plus ChangeCtr, still in
    /// ordinal order; for example, DeleteInvoiceQuote follows DefaultSupplierTaxStatusTaxCodeId
    /// because f sorts before l. Customer and supplier payment-term defaults appear as parallel
    /// column sets mirroring TermEntity: nullable decimals for charges and discounts, nullable ints
    /// for day counts, and a non-nullable int payment type where TermEntity uses short.
    /// </summary>
    public class CompanyPreferenceEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AllowNegativeInventory", "AutoAllocateBankFeedInvoiceBill", "AutoApproveBankFeedMatches", "AutoCheckSpelling", "AutoLogForCheques", "AutoLogForDeposits", "AutoLogForPurchases", "AutoLogForSales", "ChangeableTransactions", "ConfirmOnline", "CustomerChargeForLatePayment", "CustomerDiscountForEarlyPayment", "CustomerNumberOfDaysForBalanceDue", "CustomerNumberOfDaysForDiscount", "CustomerPaymentType", "CustomerUseCardTaxCode", "DaysInFirstAgePeriod", "DaysInSecondAgePeriod", "DaysInThirdAgePeriod", "DefaultAmendmentPaySummaryEmailBody", "DefaultAmendmentPaySummaryEmailSubject", "DefaultCreditLimitCustomer", "DefaultCreditLimitSupplier", "DefaultCustomerFreightTaxCodeId", "DefaultCustomerPriceLevelId", "DefaultCustomerTaxStatusTaxCodeId", "DefaultNewPaySummaryEmailBody", "DefaultNewPaySummaryEmailSubject", "DefaultPaySlipEmailBody", "DefaultPaySlipEmailSubject", "DefaultPurchaseInvoiceEmailBody", "DefaultPurchaseInvoiceEmailSubject", "DefaultPurchaseOrderEmailBody", "DefaultPurchaseOrderEmailSubject", "DefaultPurchaseQuoteEmailBody", "DefaultPurchaseQuoteEmailSubject", "DefaultReceiptEmailBody", "DefaultReceiptEmailSubject", "DefaultRemitEmailBody", "DefaultRemitEmailSubject", "DefaultSaleInvoiceEmailBody", "DefaultSaleInvoiceEmailSubject", "DefaultSaleOrderEmailBody", "DefaultSaleOrderEmailSubject", "DefaultSaleQuoteEmailBody", "DefaultSaleQuoteEmailSubject", "DefaultSendEmailProfileId", "DefaultStatementEmailBody", "DefaultStatementEmailSubject", "DefaultSupplierFreightTaxCodeId", "DefaultSupplierTaxStatusTaxCodeId", "DeleteInvoiceQuote", "DeletePoquote", "DisplayPayee", "DuplicatePurchaseWarningType", "DuplicateSaleWarningType", "GroupUndepositedFunds", "IdentifyAgeByMonthNumber", "IncludeInvoiceNumberInEmail", "IncludeInvoiceOrderNumberInEmail", "IncludeInvoiceQuoteNumberInEmail", "IncludePurchaseNumberInEmail", "IncludePurchaseOrderNumberInEmail", "IncludePurchaseQuoteNumberInEmail", "IsBankFeedMatchesSuggested", "IsOnlineEmail", "LimitCreditType", "LinkBackorderToInvoice", "LinkBackorderToPo", "LinkQuoteToInvoice", "LinkQuoteToPo", "LockDate", "LockPeriods", "PrintAllYtdonStub", "PrintOnlinePaymentInvoicePdfAppendix", "PrintPaymentSchedulesOnInvoicePdf", "RemindSession", "RequireCategory", "SmallBusinessEntityConcessionDate", "SupplierChargeForLatePayment", "SupplierDiscountForEarlyPayment", "SupplierNumberOfDaysForBalanceDue", "SupplierNumberOfDaysForDiscount", "SupplierPaymentType", "TaxablePaymentsReporting", "TrackCategories", "UseAccountantLinkCode", "UseAuditTracking", "UseCreditLimitWarning", "UseDailyAging", "UseInventoryPrice", "UseLiveCurrencyRates", "UseMultiCurrency", "UseOnlineBackupRestore", "UseRetailManager", "UseSmallBusinessEntityConcessions", "UseTimesheets", "UseTimesheetsAction", "UseTimesheetsWeekStarts", "VendorUseCardTaxCode", "VerifyDataOnBackup", "WarnDuplicateCheque", "WarnDuplicateInvoice", "WarnDuplicatePo", "WarnTransactionNoJobAssigned", "WarnVendorHasNoAbn", "ChangeCtr" };
        public CompanyPreferenceEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public bool AllowNegativeInventory { get => Get<bool>(); set => Set(value); }
        public bool AutoAllocateBankFeedInvoiceBill { get => Get<bool>(); set => Set(value); }
        public bool AutoApproveBankFeedMatches { get => Get<bool>(); set => Set(value); }
        public bool AutoCheckSpelling { get => Get<bool>(); set => Set(value); }
        public bool AutoLogForCheques { get => Get<bool>(); set => Set(value); }
        public bool AutoLogForDeposits { get => Get<bool>(); set => Set(value); }
        public bool AutoLogForPurchases { get => Get<bool>(); set => Set(value); }
        public bool AutoLogForSales { get => Get<bool>(); set => Set(value); }
        public bool ChangeableTransactions { get => Get<bool>(); set => Set(value); }
        public bool ConfirmOnline { get => Get<bool>(); set => Set(value); }
        public decimal? CustomerChargeForLatePayment { get => Get<decimal?>(); set => Set(value); }
        public decimal? CustomerDiscountForEarlyPayment { get => Get<decimal?>(); set => Set(value); }
        public int? CustomerNumberOfDaysForBalanceDue { get => Get<int?>(); set => Set(value); }
        public int? CustomerNumberOfDaysForDiscount { get => Get<int?>(); set => Set(value); }
        public int CustomerPaymentType { get => Get<int>(); set => Set(value); }
        public bool CustomerUseCardTaxCode { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// The three age-period day counts are independent nullable ints; this class does not
        /// enforce any ordering between them.
        /// </summary>
        public int? DaysInFirstAgePeriod { get => Get<int?>(); set => Set(value); }
        public int? DaysInSecondAgePeriod { get => Get<int?>(); set => Set(value); }
        public int? DaysInThirdAgePeriod { get => Get<int?>(); set => Set(value); }
        public string DefaultAmendmentPaySummaryEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultAmendmentPaySummaryEmailSubject { get => Get<string>(); set => Set(value); }
        public decimal? DefaultCreditLimitCustomer { get => Get<decimal?>(); set => Set(value); }
        public decimal? DefaultCreditLimitSupplier { get => Get<decimal?>(); set => Set(value); }
        public int? DefaultCustomerFreightTaxCodeId { get => Get<int?>(); set => Set(value); }
        public int? DefaultCustomerPriceLevelId { get => Get<int?>(); set => Set(value); }
        public int? DefaultCustomerTaxStatusTaxCodeId { get => Get<int?>(); set => Set(value); }
        public string DefaultNewPaySummaryEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultNewPaySummaryEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultPaySlipEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultPaySlipEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultPurchaseInvoiceEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultPurchaseInvoiceEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultPurchaseOrderEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultPurchaseOrderEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultPurchaseQuoteEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultPurchaseQuoteEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultReceiptEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultReceiptEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultRemitEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultRemitEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultSaleInvoiceEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultSaleInvoiceEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultSaleOrderEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultSaleOrderEmailSubject { get => Get<string>(); set => Set(value); }
        public string DefaultSaleQuoteEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultSaleQuoteEmailSubject { get => Get<string>(); set => Set(value); }
        public int? DefaultSendEmailProfileId { get => Get<int?>(); set => Set(value); }
        public string DefaultStatementEmailBody { get => Get<string>(); set => Set(value); }
        public string DefaultStatementEmailSubject { get => Get<string>(); set => Set(value); }
        public int? DefaultSupplierFreightTaxCodeId { get => Get<int?>(); set => Set(value); }
        public int? DefaultSupplierTaxStatusTaxCodeId { get => Get<int?>(); set => Set(value); }
        public bool DeleteInvoiceQuote { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// DeletePoquote keeps the column's lower-case q, since the property name is the field key.
        /// </summary>
        public bool DeletePoquote { get => Get<bool>(); set => Set(value); }
        public bool DisplayPayee { get => Get<bool>(); set => Set(value); }
        public int DuplicatePurchaseWarningType { get => Get<int>(); set => Set(value); }
        public int DuplicateSaleWarningType { get => Get<int>(); set => Set(value); }
        public bool GroupUndepositedFunds { get => Get<bool>(); set => Set(value); }
        public int IdentifyAgeByMonthNumber { get => Get<int>(); set => Set(value); }
        public bool IncludeInvoiceNumberInEmail { get => Get<bool>(); set => Set(value); }
        public bool IncludeInvoiceOrderNumberInEmail { get => Get<bool>(); set => Set(value); }
        public bool IncludeInvoiceQuoteNumberInEmail { get => Get<bool>(); set => Set(value); }
        public bool IncludePurchaseNumberInEmail { get => Get<bool>(); set => Set(value); }
        public bool IncludePurchaseOrderNumberInEmail { get => Get<bool>(); set => Set(value); }
        public bool IncludePurchaseQuoteNumberInEmail { get => Get<bool>(); set => Set(value); }
        public bool IsBankFeedMatchesSuggested { get => Get<bool>(); set => Set(value); }
        public bool IsOnlineEmail { get => Get<bool>(); set => Set(value); }
        public int LimitCreditType { get => Get<int>(); set => Set(value); }
        public bool LinkBackorderToInvoice { get => Get<bool>(); set => Set(value); }
        public bool LinkBackorderToPo { get => Get<bool>(); set => Set(value); }
        public bool LinkQuoteToInvoice { get => Get<bool>(); set => Set(value); }
        public bool LinkQuoteToPo { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// LockDate is nullable and separate from the LockPeriods flag; nothing in this class ties
        /// one to the other.
        /// </summary>
        public DateTime? LockDate { get => Get<DateTime?>(); set => Set(value); }
        public bool LockPeriods { get => Get<bool>(); set => Set(value); }
        public bool PrintAllYtdonStub { get => Get<bool>(); set => Set(value); }
        public bool PrintOnlinePaymentInvoicePdfAppendix { get => Get<bool>(); set => Set(value); }
        public bool PrintPaymentSchedulesOnInvoicePdf { get => Get<bool>(); set => Set(value); }
        public bool RemindSession { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// RequireCategory is an int, not a bool like TrackCategories, so it can hold more than two
        /// values.
        /// </summary>
        public int RequireCategory { get => Get<int>(); set => Set(value); }
        public DateTime? SmallBusinessEntityConcessionDate { get => Get<DateTime?>(); set => Set(value); }
        public decimal? SupplierChargeForLatePayment { get => Get<decimal?>(); set => Set(value); }
        public decimal? SupplierDiscountForEarlyPayment { get => Get<decimal?>(); set => Set(value); }
        public int? SupplierNumberOfDaysForBalanceDue { get => Get<int?>(); set => Set(value); }
        public int? SupplierNumberOfDaysForDiscount { get => Get<int?>(); set => Set(value); }
        public int SupplierPaymentType { get => Get<int>(); set => Set(value); }
        public bool TaxablePaymentsReporting { get => Get<bool>(); set => Set(value); }
        public bool TrackCategories { get => Get<bool>(); set => Set(value); }
        public bool UseAccountantLinkCode { get => Get<bool>(); set => Set(value); }
        public bool UseAuditTracking { get => Get<bool>(); set => Set(value); }
        public bool UseCreditLimitWarning { get => Get<bool>(); set => Set(value); }
        public bool UseDailyAging { get => Get<bool>(); set => Set(value); }
        public bool UseInventoryPrice { get => Get<bool>(); set => Set(value); }
        public bool UseLiveCurrencyRates { get => Get<bool>(); set => Set(value); }
        public bool UseMultiCurrency { get => Get<bool>(); set => Set(value); }
        public bool UseOnlineBackupRestore { get => Get<bool>(); set => Set(value); }
        public bool UseRetailManager { get => Get<bool>(); set => Set(value); }
        public bool UseSmallBusinessEntityConcessions { get => Get<bool>(); set => Set(value); }
        public bool UseTimesheets { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// UseTimesheetsAction and UseTimesheetsWeekStarts are non-nullable ints kept next to the
        /// UseTimesheets flag.
        /// </summary>
        public int UseTimesheetsAction { get => Get<int>(); set => Set(value); }
        public int UseTimesheetsWeekStarts { get => Get<int>(); set => Set(value); }
        public bool VendorUseCardTaxCode { get => Get<bool>(); set => Set(value); }
        public bool VerifyDataOnBackup { get => Get<bool>(); set => Set(value); }
        public bool WarnDuplicateCheque { get => Get<bool>(); set => Set(value); }
        public bool WarnDuplicateInvoice { get => Get<bool>(); set => Set(value); }
        public bool WarnDuplicatePo { get => Get<bool>(); set => Set(value); }
        public bool WarnTransactionNoJobAssigned { get => Get<bool>(); set => Set(value); }
        public bool WarnVendorHasNoAbn { get => Get<bool>(); set => Set(value); }
        /// <summary>
        /// An auto-property outside the field list. DefaultSendEmailProfileId above is the key
        /// column and is not updated when this reference is set.
        /// </summary>
        public CompanySendEmailProfileEntity CompanySendEmailProfile { get; set; }
    }

    /// <summary>
    /// Seven names. Ccme and CctoEmail keep their column casing because each getter's name is the
    /// field key. SendEmailOption is a plain int, with no enum on this class.
    /// </summary>
    public class CompanySendEmailProfileEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "Ccme", "CctoEmail", "FromName", "ReplyToEmail", "SendEmailOption", "ChangeCtr" };
        public CompanySendEmailProfileEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string Ccme { get => Get<string>(); set => Set(value); }
        public string CctoEmail { get => Get<string>(); set => Set(value); }
        public string FromName { get => Get<string>(); set => Set(value); }
        public string ReplyToEmail { get => Get<string>(); set => Set(value); }
        public int SendEmailOption { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// No RecordId. Rows point to a card through CardRecordId, which may be null. ElapseTime is a
    /// string rather than a TimeSpan, so durations are kept as text.
    /// </summary>
    public class ContactLogEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "CardRecordId", "ContactDate", "ContactName", "ElapseTime", "NextContactDate", "Notes", "ChangeCtr" };
        public ContactLogEntity() : base(FieldNames) { }
        public int? CardRecordId { get => Get<int?>(); set => Set(value); }
        public DateTime? ContactDate { get => Get<DateTime?>(); set => Set(value); }
        public string ContactName { get => Get<string>(); set => Set(value); }
        public string ElapseTime { get => Get<string>(); set => Set(value); }
        public DateTime? NextContactDate { get => Get<DateTime?>(); set => Set(value); }
        public string Notes { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Ten names. EmployeePaymentEventId and PayrunId are nullable keys, IsAdjustment is
    /// non-nullable, FinalPayNormalGrossPay is a nullable decimal, and ProcessUser is text rather
    /// than a user key.
    /// </summary>
    public class EmployeePayEventEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "CreationDate", "EmployeePaymentEventId", "EventType", "FinalPayNormalGrossPay", "IsAdjustment", "PayrunId", "ProcessDate", "ProcessUser", "ChangeCtr" };
        public EmployeePayEventEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public DateTime? CreationDate { get => Get<DateTime?>(); set => Set(value); }
        public int? EmployeePaymentEventId { get => Get<int?>(); set => Set(value); }
        public int? EventType { get => Get<int?>(); set => Set(value); }
        public decimal? FinalPayNormalGrossPay { get => Get<decimal?>(); set => Set(value); }
        public bool IsAdjustment { get => Get<bool>(); set => Set(value); }
        public int? PayrunId { get => Get<int?>(); set => Set(value); }
        public DateTime? ProcessDate { get => Get<DateTime?>(); set => Set(value); }
        public string ProcessUser { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Six names. AllocationIndex and AllocationType are non-nullable ints, while AllocationAmount
    /// and CalculatedAmount are separate nullable decimals. BankingDetail is a reference held
    /// outside the field list.
    /// </summary>
    public class EmployeePaymentEventAllocationEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AllocationAmount", "AllocationIndex", "AllocationType", "CalculatedAmount", "ChangeCtr" };
        public EmployeePaymentEventAllocationEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public decimal? AllocationAmount { get => Get<decimal?>(); set => Set(value); }
        public int AllocationIndex { get => Get<int>(); set => Set(value); }
        public int AllocationType { get => Get<int>(); set => Set(value); }
        public decimal? CalculatedAmount { get => Get<decimal?>(); set => Set(value); }
        public BankingDetailEntity BankingDetail { get; set; }
    }

    /// <summary>
    /// No RecordId. Amount is a nullable decimal here, whereas
    /// IEmployeePaymentEventFinancialLineJobAllocation exposes an IMutableAmount; JobId may be null
    /// on both.
    /// </summary>
    public class EmployeePaymentEventFinancialLineJobAllocationEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "Amount", "IsReimbursed", "JobId", "ChangeCtr" };
        public EmployeePaymentEventFinancialLineJobAllocationEntity() : base(FieldNames) { }
        public decimal? Amount { get => Get<decimal?>(); set => Set(value); }
        public bool IsReimbursed { get => Get<bool>(); set => Set(value); }
        public int? JobId { get => Get<int?>(); set => Set(value); }
    }

    /// <summary>
    /// 13 names, from RecordId at index 0 to ChangeCtr at 12. AccountId and ExpenseAccountId are
    /// both nullable account keys, StartDate and EndDate form a nullable range, and Hours is a
    /// nullable decimal. Each line owns its job allocations through the collection below.
    /// </summary>
    public class EmployeePaymentEventLineEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AccountId", "Amount", "EndDate", "EntitlementPayrollCategoryId", "ExpenseAccountId", "Hours", "IsLiabilityPaid", "Notes", "PayrollCategoryId", "StartDate", "Type", "ChangeCtr" };
        public EmployeePaymentEventLineEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountId { get => Get<int?>(); set => Set(value); }
        public decimal? Amount { get => Get<decimal?>(); set => Set(value); }
        public DateTime? EndDate { get => Get<DateTime?>(); set => Set(value); }
        public int? EntitlementPayrollCategoryId { get => Get<int?>(); set => Set(value); }
        public int? ExpenseAccountId { get => Get<int?>(); set => Set(value); }
        public decimal? Hours { get => Get<decimal?>(); set => Set(value); }
        public bool IsLiabilityPaid { get => Get<bool>(); set => Set(value); }
        public string Notes { get => Get<string>(); set => Set(value); }
        public int? PayrollCategoryId { get => Get<int?>(); set => Set(value); }
        public DateTime? StartDate { get => Get<DateTime?>(); set => Set(value); }
        public int Type { get => Get<int>(); set => Set(value); }
        public EntityCollection<EmployeePaymentEventFinancialLineJobAllocationEntity> EmployeePaymentEventFinancialLineJobAllocations { get; } = new();
    }

    /// <summary>
    /// No RecordId. It carries the same three values as IPayRunTimeAllocationData, except that
    /// HoursPaid is decimal? here and decimal there.
    /// </summary>
    public class EmployeePaymentEventTimeAllocationEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "ActivitySlipId", "HoursPaid", "TimeSheetId", "ChangeCtr" };
        public EmployeePaymentEventTimeAllocationEntity() : base(FieldNames) { }
        public int? ActivitySlipId { get => Get<int?>(); set => Set(value); }
        public decimal? HoursPaid { get => Get<decimal?>(); set => Set(value); }
        public int? TimeSheetId { get => Get<int?>(); set => Set(value); }
    }

    /// <summary>
    /// Four names. EtpDetail is a single optional reference, while the reportable summary fields
    /// come as a child collection that starts empty.
    /// </summary>
    public class EmployeePaymentSummaryEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "EmployeePayrollDetailsId", "PaymentSummarySessionId", "ChangeCtr" };
        public EmployeePaymentSummaryEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? EmployeePayrollDetailsId { get => Get<int?>(); set => Set(value); }
        public int? PaymentSummarySessionId { get => Get<int?>(); set => Set(value); }
        public EtpDetailEntity EtpDetail { get; set; }
        public EntityCollection<ReportableEmployeePaymentSummaryFieldEntity> ReportableEmployeePaymentSummaryFields { get; } = new();
    }

    /// <summary>
    /// Only RecordId and ChangeCtr are listed, so this class exposes just its key.
    /// </summary>
    public class EtpDetailEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "ChangeCtr" };
        public EtpDetailEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Ten names: a Name, an int Type and six nullable Value columns for bool, DateTime, double,
    /// int, long and string. This class does not tie Type to a column or limit a row to one value;
    /// choosing which column to read is left to callers. PropertyObject, by contrast, keeps a
    /// single untyped Value.
    /// </summary>
    public class EventPropertyEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "Name", "Type", "ValueBool", "ValueDateTime", "ValueFloat", "ValueInt", "ValueLong", "ValueString", "ChangeCtr" };
        public EventPropertyEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public int Type { get => Get<int>(); set => Set(value); }
        public bool? ValueBool { get => Get<bool?>(); set => Set(value); }
        public DateTime? ValueDateTime { get => Get<DateTime?>(); set => Set(value); }
        /// <summary>
        /// ValueFloat is a double?, not a decimal, so it holds binary floating point; a value such
        /// as 0.1 cannot be stored exactly.
        /// </summary>
        public double? ValueFloat { get => Get<double?>(); set => Set(value); }
        public int? ValueInt { get => Get<int?>(); set => Set(value); }
        public long? ValueLong { get => Get<long?>(); set => Set(value); }
        public string ValueString { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Eight names. EventType and Type are non-nullable ints, AccountId and MaxValue are nullable,
    /// and FormatSpecifier and Prefix are strings. These rows appear as children in
    /// SequenceNumberEntity's IdentifierSequences collection.
    /// </summary>
    public class IdentifierSequenceEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AccountId", "EventType", "FormatSpecifier", "MaxValue", "Prefix", "Type", "ChangeCtr" };
        public IdentifierSequenceEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountId { get => Get<int?>(); set => Set(value); }
        public int EventType { get => Get<int>(); set => Set(value); }
        public string FormatSpecifier { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// MaxValue is nullable, so a sequence can have no upper bound recorded.
        /// </summary>
        public int? MaxValue { get => Get<int?>(); set => Set(value); }
        public string Prefix { get => Get<string>(); set => Set(value); }
        public int Type { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Enum-driven like BusinessEventEntity, from InventoryPoolFieldIndex. Quantity, ActualCost and
    /// AverageCost are nullable decimals, and IsClosed is a non-nullable bool.
    /// </summary>
    public class InventoryPoolEntity : CommonEntityBase
    {
        public InventoryPoolEntity() : base(Enum.GetNames(typeof(InventoryPoolFieldIndex))) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public decimal? ActualCost { get => Get<decimal?>(); set => Set(value); }
        public decimal? AverageCost { get => Get<decimal?>(); set => Set(value); }
        public bool IsClosed { get => Get<bool>(); set => Set(value); }
        public int? ItemId { get => Get<int?>(); set => Set(value); }
        public int? LocationId { get => Get<int?>(); set => Set(value); }
        public decimal? Quantity { get => Get<decimal?>(); set => Set(value); }
        public int Type { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Enum-driven from InventoryTransactionFieldIndex. It links to its pool both through the
    /// InventoryPoolId column and through the InventoryPool reference, which are set separately. It
    /// can also carry a BusinessEventId or a NonFinancialInventoryEventId, both nullable.
    /// </summary>
    public class InventoryTransactionEntity : CommonEntityBase
    {
        public InventoryTransactionEntity() : base(Enum.GetNames(typeof(InventoryTransactionFieldIndex))) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int AdjustmentType { get => Get<int>(); set => Set(value); }
        public int? AssetAccountId { get => Get<int?>(); set => Set(value); }
        public int? BusinessEventId { get => Get<int?>(); set => Set(value); }
        public int? CostOfSalesAccountId { get => Get<int?>(); set => Set(value); }
        public int? InventoryPoolId { get => Get<int?>(); set => Set(value); }
        public int? ItemId { get => Get<int?>(); set => Set(value); }
        public string Memo { get => Get<string>(); set => Set(value); }
        public int? NonFinancialInventoryEventId { get => Get<int?>(); set => Set(value); }
        public decimal? Quantity { get => Get<decimal?>(); set => Set(value); }
        /// <summary>
        /// ReversedTransactionId is a nullable int, held as a bare key with no reference property
        /// beside it.
        /// </summary>
        public int? ReversedTransactionId { get => Get<int?>(); set => Set(value); }
        public DateTime? TransactionDate { get => Get<DateTime?>(); set => Set(value); }
        public string TransactionIdentifier { get => Get<string>(); set => Set(value); }
        public int Type { get => Get<int>(); set => Set(value); }
        public decimal? UnitAmount { get => Get<decimal?>(); set => Set(value); }
        public InventoryPoolEntity InventoryPool { get; set; }
    }

    /// <summary>
    /// Ten names. InstallmentNumber and DueDate are nullable, ReceivableAmount and ReceivedAmount
    /// are separate nullable decimals, and PaymentType and Status are non-nullable ints. Rows hang
    /// off BusinessEventEntity.InvoicePaymentSchedules and also carry a BusinessEventId column.
    /// </summary>
    public class InvoicePaymentScheduleEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "BusinessEventId", "Description", "DueDate", "InstallmentNumber", "PaymentType", "ReceivableAmount", "ReceivedAmount", "Status", "ChangeCtr" };
        public InvoicePaymentScheduleEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? BusinessEventId { get => Get<int?>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public DateTime? DueDate { get => Get<DateTime?>(); set => Set(value); }
        public int? InstallmentNumber { get => Get<int?>(); set => Set(value); }
        public int PaymentType { get => Get<int>(); set => Set(value); }
        public decimal? ReceivableAmount { get => Get<decimal?>(); set => Set(value); }
        public decimal? ReceivedAmount { get => Get<decimal?>(); set => Set(value); }
        public int Status { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// No RecordId. Amount and AmountForeign are nullable decimals with a separate IsCredit flag,
    /// Cleared is a non-nullable bool and ReconciledDate a nullable date. Each line owns a
    /// collection of bank feed links.
    /// </summary>
    public class JournalLineEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "AccountRecordId", "Amount", "AmountForeign", "Cleared", "Description", "IsCredit", "JobId", "ReconciledDate", "UnitCount", "ChangeCtr" };
        public JournalLineEntity() : base(FieldNames) { }
        public int? AccountRecordId { get => Get<int?>(); set => Set(value); }
        public decimal? Amount { get => Get<decimal?>(); set => Set(value); }
        public decimal? AmountForeign { get => Get<decimal?>(); set => Set(value); }
        public bool Cleared { get => Get<bool>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public bool IsCredit { get => Get<bool>(); set => Set(value); }
        public int? JobId { get => Get<int?>(); set => Set(value); }
        public DateTime? ReconciledDate { get => Get<DateTime?>(); set => Set(value); }
        public decimal? UnitCount { get => Get<decimal?>(); set => Set(value); }
        public EntityCollection<BankFeedJournalLineEntity> BankFeedJournalLines { get; } = new();
    }

    /// <summary>
    /// 17 names with no RecordId. JournalType and Status are non-nullable ints, Is13Period is a
    /// bool and RowIntegrity a string column. Its lines live in JournalLines, which is created with
    /// the entity.
    /// </summary>
    public class JournalTransactionEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "AuditDateOccurred", "AuditOperationType", "BusinessEventId", "DateOccurred", "DatePosted", "Description", "EventIdentifier", "ForeignCurrencyCode", "ForeignCurrencyId", "GroupId", "Is13Period", "JournalType", "RowIntegrity", "SessionId", "Status", "UserId", "ChangeCtr" };
        public JournalTransactionEntity() : base(FieldNames) { }
        public DateTime? AuditDateOccurred { get => Get<DateTime?>(); set => Set(value); }
        public int? AuditOperationType { get => Get<int?>(); set => Set(value); }
        public int? BusinessEventId { get => Get<int?>(); set => Set(value); }
        public DateTime? DateOccurred { get => Get<DateTime?>(); set => Set(value); }
        public DateTime? DatePosted { get => Get<DateTime?>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public string EventIdentifier { get => Get<string>(); set => Set(value); }
        public string ForeignCurrencyCode { get => Get<string>(); set => Set(value); }
        public int? ForeignCurrencyId { get => Get<int?>(); set => Set(value); }
        public int? GroupId { get => Get<int?>(); set => Set(value); }
        public bool Is13Period { get => Get<bool>(); set => Set(value); }
        public int JournalType { get => Get<int>(); set => Set(value); }
        public string RowIntegrity { get => Get<string>(); set => Set(value); }
        public int? SessionId { get => Get<int?>(); set => Set(value); }
        public int Status { get => Get<int>(); set => Set(value); }
        public int? UserId { get => Get<int?>(); set => Set(value); }
        public EntityCollection<JournalLineEntity> JournalLines { get; } = new();
    }

    /// <summary>
    /// Four names. Both the event link and DocumentId are Guids, so this row joins to an event by
    /// its lifecycle Guid rather than by its int RecordId.
    /// </summary>
    public class LinkedDocumentEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "BusinessEventLifecycleUid", "DocumentId", "ChangeCtr" };
        public LinkedDocumentEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public Guid BusinessEventLifecycleUid { get => Get<Guid>(); set => Set(value); }
        public Guid DocumentId { get => Get<Guid>(); set => Set(value); }
    }

    /// <summary>
    /// Five names that pair with ILiveCardRegistrationProjection: RecordId corresponds to Id and
    /// the rest share names. CardInfoHash is a non-nullable int on both.
    /// </summary>
    public class LiveCardRegistrationEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "CardId", "CardInfoHash", "RegistrationId", "ChangeCtr" };
        public LiveCardRegistrationEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int CardId { get => Get<int>(); set => Set(value); }
        public int CardInfoHash { get => Get<int>(); set => Set(value); }
        public string RegistrationId { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Only ActivePayRun, ReferenceData and ChangeCtr are listed, the first two typed as strings
    /// like IPayRunDocumentProjection; no key field appears.
    /// </summary>
    public class PayRunDocumentEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "ActivePayRun", "ReferenceData", "ChangeCtr" };
        public PayRunDocumentEntity() : base(FieldNames) { }
        public string ActivePayRun { get => Get<string>(); set => Set(value); }
        public string ReferenceData { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Ten names and no RecordId. Bank, card and cheque details are all strings, and
    /// PaymentMethodId is the one nullable key. BusinessEventEntity reaches this entity through its
    /// PaymentDetail reference.
    /// </summary>
    public class PaymentDetailEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "AccountName", "AccountNumber", "AuthorisationCode", "BankNumber", "CardName", "CardNumber", "ChequeNumber", "Notes", "PaymentMethodId", "ChangeCtr" };
        public PaymentDetailEntity() : base(FieldNames) { }
        public string AccountName { get => Get<string>(); set => Set(value); }
        public string AccountNumber { get => Get<string>(); set => Set(value); }
        public string AuthorisationCode { get => Get<string>(); set => Set(value); }
        public string BankNumber { get => Get<string>(); set => Set(value); }
        public string CardName { get => Get<string>(); set => Set(value); }
        public string CardNumber { get => Get<string>(); set => Set(value); }
        public string ChequeNumber { get => Get<string>(); set => Set(value); }
        public string Notes { get => Get<string>(); set => Set(value); }
        public int? PaymentMethodId { get => Get<int?>(); set => Set(value); }
    }

    /// <summary>
    /// Seven names. AllocationType is a non-nullable int and AllocationValue a nullable decimal,
    /// with two nullable account keys for current and retained earnings. Rows are children of
    /// ProfitSplitEntity.
    /// </summary>
    public class ProfitSplitAllocationEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AllocationType", "AllocationValue", "CurrentEarningsAccountRecordId", "LineNumber", "RetainedEarningsAccountRecordId", "ChangeCtr" };
        public ProfitSplitAllocationEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int AllocationType { get => Get<int>(); set => Set(value); }
        public decimal? AllocationValue { get => Get<decimal?>(); set => Set(value); }
        public int? CurrentEarningsAccountRecordId { get => Get<int?>(); set => Set(value); }
        public int? LineNumber { get => Get<int?>(); set => Set(value); }
        public int? RetainedEarningsAccountRecordId { get => Get<int?>(); set => Set(value); }
    }

    /// <summary>
    /// Five names. CompanyType, FiscalYear and LastFiscalMonth are non-nullable ints, and the
    /// allocations are a child collection created with the entity.
    /// </summary>
    public class ProfitSplitEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "CompanyType", "FiscalYear", "LastFiscalMonth", "ChangeCtr" };
        public ProfitSplitEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int CompanyType { get => Get<int>(); set => Set(value); }
        public int FiscalYear { get => Get<int>(); set => Set(value); }
        public int LastFiscalMonth { get => Get<int>(); set => Set(value); }
        public EntityCollection<ProfitSplitAllocationEntity> ProfitSplitAllocations { get; } = new();
    }

    /// <summary>
    /// Seven names. Amount and GeneratedAmount are kept side by side as nullable decimals, and
    /// ReportablePaymentSummaryFieldId and Type are non-nullable ints.
    /// </summary>
    public class ReportableEmployeePaymentSummaryFieldEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "Amount", "Description", "GeneratedAmount", "ReportablePaymentSummaryFieldId", "Type", "ChangeCtr" };
        public ReportableEmployeePaymentSummaryFieldEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public decimal? Amount { get => Get<decimal?>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public decimal? GeneratedAmount { get => Get<decimal?>(); set => Set(value); }
        public int ReportablePaymentSummaryFieldId { get => Get<int>(); set => Set(value); }
        public int Type { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Three names. Its identifier sequences form a child collection created with the entity,
    /// matching the pairing of a sequence number with an identifier sequence in
    /// AccountIdentifierSequenceUpdateBusinessOperation.
    /// </summary>
    public class SequenceNumberEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "LastNumber", "ChangeCtr" };
        public SequenceNumberEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// LastNumber is nullable, so null and 0 are distinct states.
        /// </summary>
        public int? LastNumber { get => Get<int?>(); set => Set(value); }
        public EntityCollection<IdentifierSequenceEntity> IdentifierSequences { get; } = new();
    }

    /// <summary>
    /// No RecordId. Status and SuperBatchId are strings and StatusCode is a non-nullable int.
    /// </summary>
    public class SuperPortalEventInfoEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "Status", "StatusCode", "SuperBatchId", "ChangeCtr" };
        public SuperPortalEventInfoEntity() : base(FieldNames) { }
        public string Status { get => Get<string>(); set => Set(value); }
        public int StatusCode { get => Get<int>(); set => Set(value); }
        public string SuperBatchId { get => Get<string>(); set => Set(value); }
    }

    public class SuperannuationFundEntity : CommonEntityBase
    {
        // The code addresses SuperProductAbn, SuperProductId and SuperProductName by index (15, 16, 17).
        private static readonly string[] FieldNames = { "RecordId", "AccountNumber", "BankNumber", "ContactPhoneNumber", "Description", "ElectronicServiceAddress", "EmployerMembershipNumber", "FundAddress", "FundType", "IsPaySuperFund", "IsSystem", "SuperFundIdentifier", "Website", "Name", "ChangeCtr", "SuperProductAbn", "SuperProductId", "SuperProductName" };
        /// <summary>
        /// Eighteen names. Unlike every other static list here, ChangeCtr sits at index 14 rather
        /// than last, and Name at 13 breaks the ordinal order.
        /// </summary>
        public SuperannuationFundEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public string AccountNumber { get => Get<string>(); set => Set(value); }
        public string BankNumber { get => Get<string>(); set => Set(value); }
        public string ContactPhoneNumber { get => Get<string>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public string ElectronicServiceAddress { get => Get<string>(); set => Set(value); }
        public string EmployerMembershipNumber { get => Get<string>(); set => Set(value); }
        public string FundAddress { get => Get<string>(); set => Set(value); }
        public int? FundType { get => Get<int?>(); set => Set(value); }
        public bool IsPaySuperFund { get => Get<bool>(); set => Set(value); }
        public bool IsSystem { get => Get<bool>(); set => Set(value); }
        public string SuperFundIdentifier { get => Get<string>(); set => Set(value); }
        public string Website { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Because these three are addressed at 15, 16 and 17, any new name must go after
        /// SuperProductName; inserting one earlier would move them.
        /// </summary>
        public string SuperProductAbn { get => Get<string>(); set => Set(value); }
        public string SuperProductId { get => Get<string>(); set => Set(value); }
        public string SuperProductName { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// 14 names. Amount, CalculatedTaxAmount, TaxBasisAmount and Threshold are non-nullable
    /// decimals, each followed in the list by a nullable Foreign partner; Rate is nullable and Type
    /// is a byte.
    /// </summary>
    public class TaxTransactionComponentEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "AccountId", "Amount", "AmountForeign", "CalculatedTaxAmount", "CalculatedTaxAmountForeign", "Rate", "TaxBasisAmount", "TaxBasisAmountForeign", "TaxCodeId", "Threshold", "ThresholdForeign", "Type", "ChangeCtr" };
        public TaxTransactionComponentEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public int? AccountId { get => Get<int?>(); set => Set(value); }
        public decimal Amount { get => Get<decimal>(); set => Set(value); }
        public decimal? AmountForeign { get => Get<decimal?>(); set => Set(value); }
        public decimal CalculatedTaxAmount { get => Get<decimal>(); set => Set(value); }
        public decimal? CalculatedTaxAmountForeign { get => Get<decimal?>(); set => Set(value); }
        public decimal? Rate { get => Get<decimal?>(); set => Set(value); }
        public decimal TaxBasisAmount { get => Get<decimal>(); set => Set(value); }
        public decimal? TaxBasisAmountForeign { get => Get<decimal?>(); set => Set(value); }
        public int? TaxCodeId { get => Get<int?>(); set => Set(value); }
        public decimal Threshold { get => Get<decimal>(); set => Set(value); }
        public decimal? ThresholdForeign { get => Get<decimal?>(); set => Set(value); }
        public byte Type { get => Get<byte>(); set => Set(value); }
    }

    /// <summary>
    /// Five names. The components are a child collection, and BusinessEventLineEntity reaches this
    /// entity through its TaxTransaction reference.
    /// </summary>
    public class TaxTransactionEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "RecordId", "Date", "IsCollected", "TaxCodeId", "ChangeCtr" };
        public TaxTransactionEntity() : base(FieldNames) { }
        public int RecordId { get => Get<int>(); set => Set(value); }
        public DateTime? Date { get => Get<DateTime?>(); set => Set(value); }
        public bool IsCollected { get => Get<bool>(); set => Set(value); }
        public int? TaxCodeId { get => Get<int?>(); set => Set(value); }
        public EntityCollection<TaxTransactionComponentEntity> TaxTransactionComponents { get; } = new();
    }

    /// <summary>
    /// No RecordId. It holds the same five values ITerm exposes, but nullable here and with
    /// PaymentType as short rather than int, so converting to ITerm needs a fallback for each null
    /// and a widening of PaymentType.
    /// </summary>
    public class TermEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "ChargeForLatePayment", "DiscountForEarlyPayment", "NumberOfDaysForBalanceDue", "NumberOfDaysForDiscount", "PaymentType", "ChangeCtr" };
        public TermEntity() : base(FieldNames) { }
        public decimal? ChargeForLatePayment { get => Get<decimal?>(); set => Set(value); }
        public decimal? DiscountForEarlyPayment { get => Get<decimal?>(); set => Set(value); }
        public int? NumberOfDaysForBalanceDue { get => Get<int?>(); set => Set(value); }
        public int? NumberOfDaysForDiscount { get => Get<int?>(); set => Set(value); }
        public short PaymentType { get => Get<short>(); set => Set(value); }
    }

    /// <summary>
    /// No RecordId. Like ActivitySlipTransactionEntity, it is a date, a memo and a line collection,
    /// and BusinessEventEntity references it.
    /// </summary>
    public class TimeSheetEntryTransactionEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "Date", "Memo", "ChangeCtr" };
        public TimeSheetEntryTransactionEntity() : base(FieldNames) { }
        public DateTime? Date { get => Get<DateTime?>(); set => Set(value); }
        public string Memo { get => Get<string>(); set => Set(value); }
        public EntityCollection<TimeSheetEntryTransactionLineEntity> TimeSheetEntryTransactionLines { get; } = new();
    }

    /// <summary>
    /// Each line pairs a non-nullable TimeSheetEntryId with a nullable HoursPaid.
    /// </summary>
    public class TimeSheetEntryTransactionLineEntity : CommonEntityBase
    {
        private static readonly string[] FieldNames = { "HoursPaid", "TimeSheetEntryId", "ChangeCtr" };
        public TimeSheetEntryTransactionLineEntity() : base(FieldNames) { }
        public decimal? HoursPaid { get => Get<decimal?>(); set => Set(value); }
        public int TimeSheetEntryId { get => Get<int>(); set => Set(value); }
    }
}
