/*
 * Account and company-preference contracts, plus the two enums the account uses. Every property is
 * get-only, so values come from an implementer or from the added setters of an ARLiveDynamicType
 * class. On such a class an unset bool reads false, an int? or DateTime? reads null and a string
 * reads null.
 */
using System;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Entities
{
    /// <summary>
    /// Values run from Asset = 0 to OtherExpense = 7 in declaration order, e.g. Expense is 5.
    /// default(AccountType) is Asset, so an unset AccountType on an emitted IAccount reads Asset.
    /// </summary>
    public enum AccountType { Asset, Liability, Equity, Income, CostOfSales, Expense, OtherIncome, OtherExpense }
    /// <summary>
    /// Values run from None = 0 to OtherLiability = 10; the default is None.
    /// </summary>
    public enum AccountSubType { None, Bank, AccountsReceivable, OtherCurrentAsset, FixedAsset, OtherAsset, CreditCard, AccountsPayable, OtherCurrentLiability, LongTermLiability, OtherLiability }

    public interface IAccount : IAggregateRoot
    {
        int Id { get; }
        string AccountName { get; }
        string Identifier { get; }
        AccountType AccountType { get; }
        AccountSubType SubType { get; }
        /// <summary>
        /// Read-only here; AccountUpdateAccountVisibleDatabaseOperation is a separate record
        /// pairing an AccountId with an IsVisible value.
        /// </summary>
        bool IsVisible { get; }
        /// <summary>
        /// Null means no date is held; DateTime.MinValue is a different, non-null value.
        /// </summary>
        DateTime? LastReconcileDate { get; }
    }

    public interface IIntCompanyPreferences : IAggregateRoot
    {
        int Id { get; }
        byte[] ChangeCtr { get; }
        bool IsNew { get; }
        bool LockPeriods { get; }
        /// <summary>
        /// LockDate is nullable independently of LockPeriods; the type itself does not tie the two
        /// together.
        /// </summary>
        DateTime? LockDate { get; }
        bool UseRetailManager { get; }
        bool UseMultiCurrency { get; }
        bool UseLiveCurrencyRates { get; }
        bool WarnTransactionNoJobAssigned { get; }
        bool TrackCategories { get; }
        /// <summary>
        /// RequireCategory and the other int-typed settings take any int, since no enum constrains
        /// them.
        /// </summary>
        int RequireCategory { get; }
        bool UseTimesheets { get; }
        int UseTimesheetsAction { get; }
        int UseTimesheetsWeekStarts { get; }
        bool AutoCheckSpelling { get; }
        bool UseAccountantLinkCode { get; }
        bool UseDailyAging { get; }
        /// <summary>
        /// Each of the three day counts is nullable on its own, so one can be set while another is
        /// null.
        /// </summary>
        int? DaysInFirstAgePeriod { get; }
        int? DaysInSecondAgePeriod { get; }
        int? DaysInThirdAgePeriod { get; }
        int IdentifyAgeByMonthNumber { get; }
        bool PrintAllYTDOnStub { get; }
        bool PrintOnlinePaymentInvoicePdfAppendix { get; }
        bool PrintPaymentSchedulesOnInvoicePdf { get; }
        bool UseSmallBusinessEntityConcessions { get; }
        DateTime? SmallBusinessEntityConcessionDate { get; }
        bool TaxablePaymentsReporting { get; }
        bool AutoLogForCheques { get; }
        bool AutoLogForDeposits { get; }
        bool DisplayPayee { get; }
        bool WarnDuplicateCheque { get; }
        bool GroupUndepositedFunds { get; }
        bool AutoApproveBankFeedMatches { get; }
        bool AutoAllocateBankFeedInvoiceBill { get; }
        bool IsBankFeedMatchesSuggested { get; }
        bool AutoLogForSales { get; }
        bool WarnDuplicateInvoice { get; }
        int DuplicateSaleWarningType { get; }
        bool LinkBackorderToInvoice { get; }
        bool LinkQuoteToInvoice { get; }
        bool DeleteInvoiceQuote { get; }
        bool UseCreditLimitWarning { get; }
        int LimitCreditType { get; }
        bool AutoLogForPurchases { get; }
        bool WarnDuplicatePO { get; }
        int DuplicatePurchaseWarningType { get; }
        bool LinkBackorderToPO { get; }
        bool LinkQuoteToPO { get; }
        bool DeletePOQuote { get; }
        bool WarnVendorHasNoABN { get; }
        bool AllowNegativeInventory { get; }
        bool UseInventoryPrice { get; }
        bool ChangeableTransactions { get; }
        bool RemindSession { get; }
        bool VerifyDataOnBackup { get; }
        bool ConfirmOnline { get; }
        bool UseAuditTracking { get; }
        bool IncludeInvoiceNumberInEmail { get; }
        string DefaultSaleInvoiceEmailSubject { get; }
        string DefaultSaleInvoiceEmailBody { get; }
        bool IncludeInvoiceQuoteNumberInEmail { get; }
        string DefaultSaleQuoteEmailSubject { get; }
        string DefaultSaleQuoteEmailBody { get; }
        bool IncludeInvoiceOrderNumberInEmail { get; }
        string DefaultSaleOrderEmailSubject { get; }
        string DefaultSaleOrderEmailBody { get; }
        bool IncludePurchaseNumberInEmail { get; }
        string DefaultPurchaseInvoiceEmailSubject { get; }
        string DefaultPurchaseInvoiceEmailBody { get; }
        bool IncludePurchaseQuoteNumberInEmail { get; }
        string DefaultPurchaseQuoteEmailSubject { get; }
        string DefaultPurchaseQuoteEmailBody { get; }
        bool IncludePurchaseOrderNumberInEmail { get; }
        string DefaultPurchaseOrderEmailSubject { get; }
        string DefaultPurchaseOrderEmailBody { get; }
        string DefaultStatementEmailSubject { get; }
        string DefaultStatementEmailBody { get; }
        string DefaultReceiptEmailSubject { get; }
        string DefaultReceiptEmailBody { get; }
        string DefaultRemitEmailSubject { get; }
        string DefaultRemitEmailBody { get; }
        string DefaultPaySlipEmailSubject { get; }
        string DefaultPaySlipEmailBody { get; }
        string DefaultNewPaySummaryEmailSubject { get; }
        string DefaultNewPaySummaryEmailBody { get; }
        string DefaultAmendmentPaySummaryEmailSubject { get; }
        string DefaultAmendmentPaySummaryEmailBody { get; }
        /// <summary>
        /// CloneFactory copies these term objects by reference, so a copy and its source share
        /// them.
        /// </summary>
        ITerm CustomerCreditTerms { get; }
        ITerm SupplierCreditTerms { get; }
        int? DefaultCustomerPriceLevelId { get; }
        bool CustomerUseCardTaxCode { get; }
        bool VendorUseCardTaxCode { get; }
        int? DefaultCustomerTaxStatusTaxCodeId { get; }
        int? DefaultSupplierTaxStatusTaxCodeId { get; }
        int? DefaultCustomerFreightTaxCodeId { get; }
        int? DefaultSupplierFreightTaxCodeId { get; }
        decimal? DefaultCreditLimitCustomer { get; }
        decimal? DefaultCreditLimitSupplier { get; }
        /// <summary>
        /// DefaultSendEmailProfileId and DefaultSendEmailProfile are separate properties. On an
        /// emitted class each has its own field, so setting one leaves the other unchanged.
        /// </summary>
        int? DefaultSendEmailProfileId { get; }
        bool IsOnlineEmail { get; }
        ICompanySendEmailProfile DefaultSendEmailProfile { get; }
        bool UseOnlineBackupRestore { get; }
    }
}
