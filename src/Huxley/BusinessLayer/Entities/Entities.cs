/*
 * Mutable business-layer objects that implement the service-facing account, banking and cash event
 * interfaces, holding plain settable values with no logic of their own. Cash payment and receipt
 * events each own a list of lines typed by a line base interface. Accounts own a list of bank
 * details, and each detail links to one banking details object. Lists start empty, while amounts,
 * tax transactions, property dictionaries and banking references stay null until a caller assigns
 * them.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.BusinessLayer.API;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;

namespace VALNEVIK.Huxley.BusinessLayer.Entities
{
    public class Account : ISAPIAccount
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public string AccountName { get; set; }
        public string Identifier { get; set; }
        /// <summary>
        /// AccountType and SubType are enums here, whereas AccountEntity stores AcctType and
        /// SubAcctType as short, so converting between them takes an explicit cast.
        /// </summary>
        public AccountType AccountType { get; set; }
        public AccountSubType SubType { get; set; }
        public bool IsVisible { get; set; }
        public DateTime? LastReconcileDate { get; set; }
        public int? ForeignCurrencyId { get; set; }
        public int? TaxCodeId { get; set; }
        public int? ParentAccountId { get; set; }
        public string AccountDescription { get; set; }
        public string AccountNumber { get; set; }
        public string AccountantLinkCode { get; set; }
        /// <summary>
        /// Level and ClassificationForStatementOfCashFlow are int here but short on
        /// IAccountProjection. Copying from a projection widens without loss; copying back needs a
        /// narrowing cast.
        /// </summary>
        public int Level { get; set; }
        public int ClassificationForStatementOfCashFlow { get; set; }
        public bool DisplayInLocalCurrency { get; set; }
        public bool IsHeader { get; set; }
        public bool IsSystem { get; set; }
        public decimal OpeningBalance { get; set; }
        public decimal? OpeningBalanceForeign { get; set; }
        public DateTime? LastModified { get; set; }
        public bool ReportSubtotal { get; set; }
        public bool IsImmutable { get; set; }
        public bool PostingDisabled { get; set; }
        public int? LastCheckNumber { get; set; }
        /// <summary>
        /// Starts as an empty list so callers can add details without a null check, but the public
        /// setter can still replace it with null.
        /// </summary>
        public List<AccountBankDetail> AccountBankDetail { get; set; } = new List<AccountBankDetail>();
    }
    public class AccountBankDetail
    {
        /// <summary>
        /// Spelled RecordID here, unlike the RecordId of AccountBankDetailEntity and
        /// BankingDetailEntity.
        /// </summary>
        public int RecordID { get; set; }
        public byte[] ChangeCtr { get; set; }
        public int? AccountRecordId { get; set; }
        public int? BankingDetailsId { get; set; }
        public string BankCode { get; set; }
        public string CompanyTradingName { get; set; }
        public bool CreateBankFile { get; set; }
        public int? DirectEntryUserId { get; set; }
        public bool IncludeSelfBalancingTransaction { get; set; }
        public int BankAccountType { get; set; }
        /// <summary>
        /// This is the linked banking details object. BankingDetailsId above holds only the key,
        /// and the two are separate auto-properties that nothing keeps in step.
        /// </summary>
        public BankingDetails BankingDetails { get; set; }
    }
    public class BankingDetails : IBankingDetails
    {
        public int RecordID { get; set; }
        public byte[] ChangeCtr { get; set; }
        public string BankName { get; set; }
        public string BankNumber { get; set; }
        public string AccountNumber { get; set; }
        /// <summary>
        /// Cased ABAAccountNumber here but AbaaccountNumber in BankingDetailEntity, so the names do
        /// not match letter for letter.
        /// </summary>
        public string ABAAccountNumber { get; set; }
        public string AccountName { get; set; }
        public string Detail1 { get; set; }
        public string Detail2 { get; set; }
        public string Detail3 { get; set; }
        public string FinancialInstitutionName { get; set; }
    }
    /// <summary>
    /// Amount and AllocatedAmount are mutable amount objects, while their foreign counterparts are
    /// plain nullable decimals. Amount and AllocatedAmount have no initializer, so they stay null
    /// until assigned.
    /// </summary>
    public class CashPaymentEvent : ISAPICashPaymentEvent, ITransferEvent, IShipping, IMultiCurrencyEnabled, ILineCollection
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public Guid UID { get; set; }
        /// <summary>
        /// LifecycleUID is kept apart from UID; BusinessEventEntity likewise has two Guid columns,
        /// Uid and LifecycleUid.
        /// </summary>
        public Guid LifecycleUID { get; set; }
        public string EventId { get; set; }
        public int? ConnectedBusinessEventId { get; set; }
        public int? ReversalBusinessEventId { get; set; }
        public int? AccountId { get; set; }
        public string Address { get; set; }
        public IMutableAmount Amount { get; set; }
        public decimal? AmountForeign { get; set; }
        public IMutableAmount AllocatedAmount { get; set; }
        public decimal? AllocatedAmountForeign { get; set; }
        public int? BFCreationRuleId { get; set; }
        public int? CardId { get; set; }
        public int? CategoryId { get; set; }
        public bool ChequeAlreadyPrinted { get; set; }
        public decimal? CurrencyExchangeRate { get; set; }
        public string ForeignCurrencyCode { get; set; }
        public int? ForeignCurrencyId { get; set; }
        public DateTime DateOccurred { get; set; }
        public bool DateOccurredIs13Period { get; set; }
        /// <summary>
        /// DocumentActionIntended and DocumentActionPerformed are non-nullable ints here but int?
        /// on CashReceiptEvent, so an unset value on a payment reads as 0 rather than null.
        /// </summary>
        public int DocumentActionIntended { get; set; }
        public int DocumentActionPerformed { get; set; }
        public bool IsDeposited { get; set; }
        public bool IsElectronicallyProcessed { get; set; }
        public bool IsFinanciallyDeletable { get; set; }
        public bool IsFinanciallyEditable { get; set; }
        /// <summary>
        /// Typed as the line base interface, so the list can hold any type implementing
        /// ISAPICashPaymentEventLineBase, not only CashPaymentEventLine.
        /// </summary>
        public IList<ISAPICashPaymentEventLineBase> Lines { get; set; } = new List<ISAPICashPaymentEventLineBase>();
        public string Memo { get; set; }
        /// <summary>
        /// Properties has no initializer, so it is null until assigned and readers must check it
        /// before looking up keys.
        /// </summary>
        public IDictionary<string, PropertyObject> Properties { get; set; }
        public int? ReversedCashPaymentEventId { get; set; }
        public int? SourceTemplateId { get; set; }
        public bool TaxablePaymentsReporting { get; set; }
        public string Text01 { get; set; }
        public string Text02 { get; set; }
        public string Text03 { get; set; }
        public int? CashPaymentEventSource { get; set; }
    }
    /// <summary>
    /// Carries Amount, TaxTransaction and LineNumber with the same types that ITaxableLine and
    /// IOrderedLine declare.
    /// </summary>
    public class CashPaymentEventLine : ISAPICashPaymentEventLine, ITransferEventLine
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public int? AccountId { get; set; }
        public IMutableAmount Amount { get; set; }
        public decimal? AmountForeign { get; set; }
        public string Description { get; set; }
        public bool IsReimbursed { get; set; }
        public int? JobId { get; set; }
        public ISAPITaxTransaction TaxTransaction { get; set; }
        public int LineNumber { get; set; }
        public decimal? UnitCount { get; set; }
    }
    /// <summary>
    /// The receipt counterpart of CashPaymentEvent. It has no UID, address, cheque or electronic
    /// processing fields, and adds PaymentBankingDetails.
    /// </summary>
    public class CashReceiptEvent : ISAPICashReceiptEvent, ITransferEvent, IMultiCurrencyEnabled, ILineCollection
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public string EventId { get; set; }
        public int? ConnectedBusinessEventId { get; set; }
        public int? ReversalBusinessEventId { get; set; }
        public int? AccountId { get; set; }
        public IMutableAmount Amount { get; set; }
        public decimal? AmountForeign { get; set; }
        public IMutableAmount AllocatedAmount { get; set; }
        public decimal? AllocatedAmountForeign { get; set; }
        public int? BFCreationRuleId { get; set; }
        public int? CardId { get; set; }
        public int? CategoryId { get; set; }
        public decimal? CurrencyExchangeRate { get; set; }
        public string ForeignCurrencyCode { get; set; }
        public int? ForeignCurrencyId { get; set; }
        public DateTime DateOccurred { get; set; }
        public bool DateOccurredIs13Period { get; set; }
        public int? DocumentActionIntended { get; set; }
        public int? DocumentActionPerformed { get; set; }
        public bool IsDeposited { get; set; }
        public bool IsFinanciallyDeletable { get; set; }
        public bool IsFinanciallyEditable { get; set; }
        public IList<ISAPICashReceiptEventLineBase> Lines { get; set; } = new List<ISAPICashReceiptEventLineBase>();
        public string Memo { get; set; }
        /// <summary>
        /// Like Properties, this has no initializer and is null until set.
        /// </summary>
        public IBankPaymentDetails PaymentBankingDetails { get; set; }
        public IDictionary<string, PropertyObject> Properties { get; set; }
        public int? ReversedCashReceiptEventId { get; set; }
        public int? SourceTemplateId { get; set; }
        public int? CashReceiptEventSource { get; set; }
    }
    /// <summary>
    /// Identical in shape to CashPaymentEventLine except that it has no IsReimbursed flag.
    /// </summary>
    public class CashReceiptEventLine : ISAPICashReceiptEventLine, ITransferEventLine
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public byte[] ChangeCtr { get; set; }
        public int? AccountId { get; set; }
        public IMutableAmount Amount { get; set; }
        public decimal? AmountForeign { get; set; }
        public string Description { get; set; }
        public int? JobId { get; set; }
        public ISAPITaxTransaction TaxTransaction { get; set; }
        public int LineNumber { get; set; }
        public decimal? UnitCount { get; set; }
    }
}
