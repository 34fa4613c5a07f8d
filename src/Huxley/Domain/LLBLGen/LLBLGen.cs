/*
 * Lists the column positions of four ORM entities as enums and gives one field handle for the tax
 * transaction component's ChangeCtr column. Each enum starts at RecordId and ends at ChangeCtr,
 * and every position follows declaration order.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen
{
    using SD.LLBLGen.Pro.ORMSupportClasses;

    /// <summary>
    /// Members take implicit values from zero in order, so RecordId is 0, AccountId 1 and
    /// ActivitySlipTransactionId 2. Inserting or moving a member shifts the value of every member
    /// after it, so code that indexes fields by these values would then reach a different column.
    /// </summary>
    public enum BusinessEventFieldIndex { RecordId, AccountId, ActivitySlipTransactionId, ActivityTransactionId, Address, AllocatedAmount, AllocatedAmountForeign, AppliedAmount, AppliedAmountForeign, BfcreationRuleId, CachedAmount, CachedAmountForeign, CachedDateClosed, CachedTaxAmount, CachedTaxAmountForeign, CardCompanyName, CardFirstName, CardId, CardLastName, CategoryId, ChequeAlreadyPrinted, Comment, ConnectedBusinessEventId, CurrencyExchangeRate, DateOccurred, DateOccurredIs13Period, DeliveryAction, DeliveryIntention, Description, EmployeePaymentMethod, EtpReason, ForeignCurrencyCode, ForeignCurrencyId, IsDeletable, IsDeposited, IsEditable, IsElectronicallyProcessed, IsExcludedFromReportablePayments, IsSystem, LifecycleUid, Memo, NumberOfPayPeriods, OnlinePaymentMethod, PayPeriodCount, PayPeriodEnd, PayPeriodStart, PromisedDate, PurchaseOrigin, ReceiptPrinted, ReferenceForCard, ReferralSourceId, ReversalBusinessEventId, SaleOrigin, SalesPersonId, ShippingMethodId, SourcePurchaseOrderId, SourcePurchaseQuoteId, SourceSaleOrderId, SourceSaleQuoteId, SourceTemplateId, TaxablePaymentsReporting, Text01, Text02, Text03, TransactionSource, Type, Uid, ChangeCtr }
    public enum BusinessEventLineFieldIndex { RecordId, AccountId, Amount, AmountForeign, Date, Description, EmployeePaymentEventId, EmployeePaymentEventLineId, IsCredit, IsReimbursed, ItemId, JobId, LineNumber, LocationId, PercentDiscount, SuperannuationFundId, TaxTransactionId, Type, UnitAmount, UnitAmountForeign, UnitAmountInclusive, UnitAmountInclusiveForeign, UnitCount, UnitOfMeasure, ChangeCtr }
    public enum InventoryPoolFieldIndex { RecordId, ActualCost, AverageCost, IsClosed, ItemId, LocationId, Quantity, Type, ChangeCtr }
    public enum InventoryTransactionFieldIndex { RecordId, AdjustmentType, AssetAccountId, BusinessEventId, CostOfSalesAccountId, InventoryPoolId, ItemId, Memo, NonFinancialInventoryEventId, Quantity, ReversedTransactionId, TransactionDate, TransactionIdentifier, Type, UnitAmount, ChangeCtr }

    public static class TaxTransactionComponentFields
    {
        /// <summary>
        /// The getter is expression-bodied, so each read builds a new EntityField2 from the name
        /// alone instead of returning one shared instance.
        /// </summary>
        public static EntityField2 ChangeCtr => new EntityField2("ChangeCtr");
    }
}
