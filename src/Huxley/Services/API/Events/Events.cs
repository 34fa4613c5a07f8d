/*
 * Declares the read-only shapes of cash payment, cash receipt, general accounting, purchase and
 * sale events, and of the line kinds each holds. Each event lists its lines through its own base
 * line interface, and concrete line kinds extend that base, so code reading Lines must test each
 * element's type to reach kind-specific members. The cash payment and cash receipt line bases
 * already extend ITaxableLine, whereas purchase lines opt in kind by kind. Events pair
 * IMutableAmount totals with nullable foreign decimals, and most repeat IsNew and a ChangeCtr byte
 * array.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.BusinessLayer.API;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.Services.API.Events
{
    /// <summary>
    /// Declares no members, so only a type's listing of it can carry meaning, and code can detect
    /// it with a type test.
    /// </summary>
    public interface ISAPIBusinessEventHasEventProperties { }
    /// <summary>
    /// A cash payment carries a UID and a LifecycleUID as separate identifiers, and a nullable
    /// ReversedCashPaymentEventId. DocumentActionIntended and DocumentActionPerformed are plain
    /// ints here but nullable on ISAPICashReceiptEvent, so code shared by both must handle null.
    /// </summary>
    public interface ISAPICashPaymentEvent : IBusinessEventBase, IAggregateRoot
    {
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        Guid UID { get; }
        Guid LifecycleUID { get; }
        string EventId { get; }
        int? AccountId { get; }
        string Address { get; }
        IMutableAmount Amount { get; }
        decimal? AmountForeign { get; }
        IMutableAmount AllocatedAmount { get; }
        decimal? AllocatedAmountForeign { get; }
        int? BFCreationRuleId { get; }
        int? CardId { get; }
        int? CategoryId { get; }
        bool ChequeAlreadyPrinted { get; }
        decimal? CurrencyExchangeRate { get; }
        string ForeignCurrencyCode { get; }
        int? ForeignCurrencyId { get; }
        DateTime DateOccurred { get; }
        bool DateOccurredIs13Period { get; }
        int DocumentActionIntended { get; }
        int DocumentActionPerformed { get; }
        bool IsDeposited { get; }
        bool IsElectronicallyProcessed { get; }
        bool IsFinanciallyDeletable { get; }
        bool IsFinanciallyEditable { get; }
        /// <summary>
        /// Only the ISAPICashPaymentEventLine kind adds LineNumber and UnitCount. The adjustment,
        /// electronic payment and finance charge lines have neither.
        /// </summary>
        IList<ISAPICashPaymentEventLineBase> Lines { get; }
        string Memo { get; }
        IDictionary<string, PropertyObject> Properties { get; }
        int? ReversedCashPaymentEventId { get; }
        int? SourceTemplateId { get; }
        bool TaxablePaymentsReporting { get; }
        string Text01 { get; }
        string Text02 { get; }
        string Text03 { get; }
        /// <summary>
        /// A nullable int with no enum, so the type does not check its range.
        /// </summary>
        int? CashPaymentEventSource { get; }
    }
    /// <summary>
    /// Gives every cash payment line kind ITaxableLine, IsReimbursed, and a nullable account and
    /// job.
    /// </summary>
    public interface ISAPICashPaymentEventLineBase : ITaxableLine
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        string Description { get; }
        bool IsReimbursed { get; }
        int? JobId { get; }
    }
    public interface ISAPICashPaymentEventLine : ISAPICashPaymentEventLineBase
    {
        int LineNumber { get; }
        decimal? UnitCount { get; }
    }
    /// <summary>
    /// The adjustment, electronic payment and finance charge kinds add no members, so they differ
    /// from the base only by type.
    /// </summary>
    public interface ISAPICashPaymentEventAdjustmentLine : ISAPICashPaymentEventLineBase { }
    public interface ISAPICashPaymentEventElectronicPaymentLine : ISAPICashPaymentEventLineBase { }
    public interface ISAPICashPaymentEventFinanceChargeLine : ISAPICashPaymentEventLineBase { }
    /// <summary>
    /// Lacks the UID and LifecycleUID that ISAPICashPaymentEvent has, and adds
    /// PaymentBankingDetails. Its DocumentAction values are nullable.
    /// </summary>
    public interface ISAPICashReceiptEvent : IBusinessEventBase, IAggregateRoot
    {
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        string EventId { get; }
        int? AccountId { get; }
        IMutableAmount Amount { get; }
        decimal? AmountForeign { get; }
        IMutableAmount AllocatedAmount { get; }
        decimal? AllocatedAmountForeign { get; }
        int? BFCreationRuleId { get; }
        int? CardId { get; }
        int? CategoryId { get; }
        decimal? CurrencyExchangeRate { get; }
        string ForeignCurrencyCode { get; }
        int? ForeignCurrencyId { get; }
        DateTime DateOccurred { get; }
        bool DateOccurredIs13Period { get; }
        int? DocumentActionIntended { get; }
        int? DocumentActionPerformed { get; }
        bool IsDeposited { get; }
        bool IsFinanciallyDeletable { get; }
        bool IsFinanciallyEditable { get; }
        IList<ISAPICashReceiptEventLineBase> Lines { get; }
        string Memo { get; }
        IBankPaymentDetails PaymentBankingDetails { get; }
        IDictionary<string, PropertyObject> Properties { get; }
        int? ReversedCashReceiptEventId { get; }
        int? SourceTemplateId { get; }
        int? CashReceiptEventSource { get; }
    }
    /// <summary>
    /// The same as the cash payment line base, but without IsReimbursed.
    /// </summary>
    public interface ISAPICashReceiptEventLineBase : ITaxableLine
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        string Description { get; }
        int? JobId { get; }
    }
    public interface ISAPICashReceiptEventLine : ISAPICashReceiptEventLineBase
    {
        int LineNumber { get; }
        decimal? UnitCount { get; }
    }
    /// <summary>
    /// These three kinds add nothing to the base. Only ISAPICashReceiptEventLine adds LineNumber
    /// and UnitCount.
    /// </summary>
    public interface ISAPICashReceiptEventAdjustmentLine : ISAPICashReceiptEventLineBase { }
    public interface ISAPICashReceiptEventBankDepositLine : ISAPICashReceiptEventLineBase { }
    public interface ISAPICashReceiptEventFinanceChargeLine : ISAPICashReceiptEventLineBase { }
    /// <summary>
    /// Lines is a concrete List rather than an IList, and Properties is an IPaymentDetails rather
    /// than the string-keyed dictionary the other events use.
    /// </summary>
    public interface ISAPIGeneralAccountingEvent : IGeneralAccountingEvent
    {
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        Guid UID { get; }
        string EventId { get; }
        int? CategoryId { get; }
        decimal? CurrencyExchangeRate { get; }
        string ForeignCurrencyCode { get; }
        int? ForeignCurrencyId { get; }
        DateTime DateOccurred { get; }
        bool DateOccurredIs13Period { get; }
        bool IsDeposited { get; }
        bool IsFinanciallyDeletable { get; }
        bool IsFinanciallyEditable { get; }
        bool IsSystem { get; }
        /// <summary>
        /// Returning List ties every implementation to that class, and callers can add or remove
        /// lines on the list they get back.
        /// </summary>
        List<ISAPIGeneralAccountingEventLine> Lines { get; }
        string Memo { get; }
        IPaymentDetails Properties { get; }
        int? ReversedGeneralAccountingEventId { get; }
        int? SourceTemplateId { get; }
    }
    /// <summary>
    /// Like the claimable and withheld components, this adds only a nullable AccountId to the tax
    /// transaction component.
    /// </summary>
    public interface ISAPIPostEventComponent : ISAPITaxTransactionComponent
    {
        int? AccountId { get; }
    }
    /// <summary>
    /// A purchase has a UID and a LifecycleUID like a cash payment. It also has credit terms,
    /// Origin, DateClosed and PromisedDate, and nullable ids for a source purchase order, quote and
    /// template.
    /// </summary>
    public interface ISAPIPurchaseEvent : IBusinessEventBase, IAggregateRoot
    {
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        Guid UID { get; }
        Guid LifecycleUID { get; }
        string EventId { get; }
        int? AccountId { get; }
        string Address { get; }
        IMutableAmount Amount { get; }
        decimal? AmountForeign { get; }
        IMutableAmount AllocatedAmount { get; }
        decimal? AllocatedAmountForeign { get; }
        int? BFCreationRuleId { get; }
        int? CardId { get; }
        int? CategoryId { get; }
        string Comment { get; }
        ITerm CreditTerms { get; }
        decimal? CurrencyExchangeRate { get; }
        string ForeignCurrencyCode { get; }
        int? ForeignCurrencyId { get; }
        DateTime? DateClosed { get; }
        DateTime DateOccurred { get; }
        int DocumentActionIntended { get; }
        int DocumentActionPerformed { get; }
        bool IsDeposited { get; }
        bool IsFinanciallyDeletable { get; }
        bool IsFinanciallyEditable { get; }
        /// <summary>
        /// Elements may be any ISAPIPurchaseEventLineBase kind, including the freight, header and
        /// item lines below and those in the entities namespace.
        /// </summary>
        IList<ISAPIPurchaseEventLineBase> Lines { get; }
        string Memo { get; }
        VoucherOrigin Origin { get; }
        DateTime? PromisedDate { get; }
        IDictionary<string, PropertyObject> Properties { get; }
        string ReferenceForCard { get; }
        int? ShippingMethodId { get; }
        int? SourcePurchaseOrderId { get; }
        int? SourcePurchaseQuoteId { get; }
        int? SourceTemplateId { get; }
        bool TaxablePaymentsReporting { get; }
    }
    /// <summary>
    /// Like the sale freight line, but with IsReimbursed.
    /// </summary>
    public interface ISAPIPurchaseEventFreightLine : ISAPIPurchaseEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        bool IsReimbursed { get; }
        int? JobId { get; }
        int LineNumber { get; }
    }
    /// <summary>
    /// Adds nothing to the base, unlike the sale header line, which adds a nullable Date.
    /// </summary>
    public interface ISAPIPurchaseEventHeaderLine : ISAPIPurchaseEventLineBase { }
    /// <summary>
    /// ItemId is required and LocationId is optional. UnitAmount is an IMutableAmount, while the
    /// other unit amounts are nullable decimals.
    /// </summary>
    public interface ISAPIPurchaseEventItemLine : ISAPIPurchaseEventLineBase, ITaxableLine
    {
        int? AccountId { get; }
        decimal? AmountForeign { get; }
        bool IsReimbursed { get; }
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
    /// SaleEvent implements this with setters. Unlike the purchase event, it has no LifecycleUID or
    /// AllocatedAmountForeign, and it adds payment schedules and ids for a sales person and a
    /// referral source.
    /// </summary>
    public interface ISAPISaleEvent : IBusinessEventBase, IAggregateRoot
    {
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        Guid UID { get; }
        string EventId { get; }
        int? AccountId { get; }
        int? ActivitySlipTransactionId { get; }
        int? ActivityTransactionId { get; }
        string Address { get; }
        IMutableAmount Amount { get; }
        decimal? AmountForeign { get; }
        IMutableAmount AllocatedAmount { get; }
        int? BFCreationRuleId { get; }
        int? CardId { get; }
        int? CategoryId { get; }
        string Comment { get; }
        ITerm CreditTerms { get; }
        decimal? CurrencyExchangeRate { get; }
        string ForeignCurrencyCode { get; }
        int? ForeignCurrencyId { get; }
        DateTime? DateClosed { get; }
        DateTime DateOccurred { get; }
        int DocumentActionIntended { get; }
        int DocumentActionPerformed { get; }
        bool IsDeposited { get; }
        bool IsFinanciallyDeletable { get; }
        bool IsFinanciallyEditable { get; }
        IList<ISAPISaleEventLineBase> Lines { get; }
        /// <summary>
        /// Payment schedules are a list separate from Lines, and SaleEvent starts both as empty
        /// lists.
        /// </summary>
        IList<IInvoicePaymentSchedule> PaymentSchedules { get; }
        string Memo { get; }
        VoucherOrigin Origin { get; }
        DateTime? PromisedDate { get; }
        IDictionary<string, PropertyObject> Properties { get; }
        string ReferenceForCard { get; }
        int? ReferralSourceId { get; }
        int? SalesPersonId { get; }
        int? ShippingMethodId { get; }
        int? SourceSaleOrderId { get; }
        int? SourceSaleQuoteId { get; }
        int? SourceTemplateId { get; }
        /// <summary>
        /// A nullable int with no enum type, so any value passes.
        /// </summary>
        int? OnlinePaymentMethod { get; }
    }
}
