/*
 * Converts API-side objects (company preferences, bank feed journal lines, general accounting
 * events and their lines) into LLBLGen entities ready to be persisted. Each overload builds a new
 * entity, copies the record id, and, when the source carries a change counter, writes it into the
 * entity's ChangeCtr field with ForcedCurrentValueWrite. The event mapper is the main path: it
 * fills the event header, maps each line through a dynamic call to the line overload, and then
 * attaches payment details through the IPaymentDetails overload. Overloads are picked by the
 * static type at most call sites, but by the runtime type where the argument is cast to dynamic.
 */
using System.Linq;
using VALNEVIK.Huxley.API.Entities;
using BrightSword.SwissKnife;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using ISAPIBankFeedJournalLine = VALNEVIK.Huxley.Services.API.Entities.ISAPIBankFeedJournalLine;
using ISAPIGeneralAccountingEvent = VALNEVIK.Huxley.Services.API.Events.ISAPIGeneralAccountingEvent;
using ISAPIGeneralAccountingEventLine = VALNEVIK.Huxley.Services.API.Entities.ISAPIGeneralAccountingEventLine;
using IBankFeedJournalLine = VALNEVIK.ARLive.API.Entities.IBankFeedJournalLine;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
        /// <summary>
        /// Copies preference values one to one onto a new CompanyPreferenceEntity. Values are not
        /// checked or converted, so a value in range for the source is stored exactly as given; the
        /// aging period day counts, for example, are not compared against each other.
        /// </summary>
        private static CompanyPreferenceEntity Map(IIntCompanyPreferences source)
        {
            var entity = new CompanyPreferenceEntity { RecordId = source.Id };

            // A null counter leaves ChangeCtr at the entity's default. ToArray is called twice, so
            // the current value and the database value each get their own new array and do not
            // share one instance.
            if (source.ChangeCtr != null)
                entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            
            entity.RecordId = source.Id;

            entity.UseRetailManager = source.UseRetailManager;
            entity.UseMultiCurrency = source.UseMultiCurrency;
            entity.UseLiveCurrencyRates = source.UseLiveCurrencyRates;
            entity.WarnTransactionNoJobAssigned = source.WarnTransactionNoJobAssigned;
            entity.TrackCategories = source.TrackCategories;
            entity.RequireCategory = source.RequireCategory;
            entity.UseTimesheets = source.UseTimesheets;
            entity.UseTimesheetsAction = source.UseTimesheetsAction;
            entity.UseTimesheetsWeekStarts = source.UseTimesheetsWeekStarts;
            entity.AutoCheckSpelling = source.AutoCheckSpelling;
            entity.UseAccountantLinkCode = source.UseAccountantLinkCode;
            entity.UseDailyAging = source.UseDailyAging;
            entity.DaysInFirstAgePeriod = source.DaysInFirstAgePeriod;
            entity.DaysInSecondAgePeriod = source.DaysInSecondAgePeriod;
            entity.DaysInThirdAgePeriod = source.DaysInThirdAgePeriod;
            entity.IdentifyAgeByMonthNumber = source.IdentifyAgeByMonthNumber;
            entity.PrintAllYtdonStub = source.PrintAllYTDOnStub;
            entity.PrintOnlinePaymentInvoicePdfAppendix = source.PrintOnlinePaymentInvoicePdfAppendix;
            entity.PrintPaymentSchedulesOnInvoicePdf = source.PrintPaymentSchedulesOnInvoicePdf;

            entity.UseSmallBusinessEntityConcessions = source.UseSmallBusinessEntityConcessions;
            entity.SmallBusinessEntityConcessionDate = source.SmallBusinessEntityConcessionDate;
            entity.TaxablePaymentsReporting = source.TaxablePaymentsReporting;

            entity.AutoLogForCheques = source.AutoLogForCheques;
            entity.AutoLogForDeposits = source.AutoLogForDeposits;
            entity.DisplayPayee = source.DisplayPayee;
            entity.WarnDuplicateCheque = source.WarnDuplicateCheque;
            entity.GroupUndepositedFunds = source.GroupUndepositedFunds;
            entity.AutoApproveBankFeedMatches = source.AutoApproveBankFeedMatches;
            entity.AutoAllocateBankFeedInvoiceBill = source.AutoAllocateBankFeedInvoiceBill;
            entity.IsBankFeedMatchesSuggested = source.IsBankFeedMatchesSuggested;
            entity.AutoLogForSales = source.AutoLogForSales;
            entity.WarnDuplicateInvoice = source.WarnDuplicateInvoice;
            entity.DuplicateSaleWarningType = source.DuplicateSaleWarningType;
            entity.LinkBackorderToInvoice = source.LinkBackorderToInvoice;
            entity.LinkQuoteToInvoice = source.LinkQuoteToInvoice;
            entity.DeleteInvoiceQuote = source.DeleteInvoiceQuote;
            entity.UseCreditLimitWarning = source.UseCreditLimitWarning;
            entity.LimitCreditType = source.LimitCreditType;
            entity.AutoLogForPurchases = source.AutoLogForPurchases;
            entity.WarnDuplicatePo = source.WarnDuplicatePO;
            entity.DuplicatePurchaseWarningType = source.DuplicatePurchaseWarningType;
            entity.LinkBackorderToPo = source.LinkBackorderToPO;
            entity.LinkQuoteToPo = source.LinkQuoteToPO;
            entity.DeletePoquote = source.DeletePOQuote;
            entity.WarnVendorHasNoAbn = source.WarnVendorHasNoABN;
            entity.AllowNegativeInventory = source.AllowNegativeInventory;
            entity.UseInventoryPrice = source.UseInventoryPrice;
            entity.ChangeableTransactions = source.ChangeableTransactions;
            entity.LockPeriods = source.LockPeriods;
            entity.LockDate = source.LockDate;
            entity.RemindSession = source.RemindSession;
            entity.VerifyDataOnBackup = source.VerifyDataOnBackup;
            entity.ConfirmOnline = source.ConfirmOnline;
            entity.UseAuditTracking = source.UseAuditTracking;
            
            entity.IncludeInvoiceNumberInEmail = source.IncludeInvoiceNumberInEmail;
            entity.DefaultSaleInvoiceEmailSubject = source.DefaultSaleInvoiceEmailSubject;
            entity.DefaultSaleInvoiceEmailBody = source.DefaultSaleInvoiceEmailBody;
            entity.IncludeInvoiceQuoteNumberInEmail = source.IncludeInvoiceQuoteNumberInEmail;
            entity.DefaultSaleQuoteEmailSubject = source.DefaultSaleQuoteEmailSubject;
            entity.DefaultSaleQuoteEmailBody = source.DefaultSaleQuoteEmailBody;
            entity.IncludeInvoiceOrderNumberInEmail = source.IncludeInvoiceOrderNumberInEmail;
            entity.DefaultSaleOrderEmailSubject = source.DefaultSaleOrderEmailSubject;
            entity.DefaultSaleOrderEmailBody = source.DefaultSaleOrderEmailBody;
            entity.IncludePurchaseNumberInEmail = source.IncludePurchaseNumberInEmail;
            entity.DefaultPurchaseInvoiceEmailSubject = source.DefaultPurchaseInvoiceEmailSubject;
            entity.DefaultPurchaseInvoiceEmailBody = source.DefaultPurchaseInvoiceEmailBody;
            entity.IncludePurchaseQuoteNumberInEmail = source.IncludePurchaseQuoteNumberInEmail;
            entity.DefaultPurchaseQuoteEmailSubject = source.DefaultPurchaseQuoteEmailSubject;
            entity.DefaultPurchaseQuoteEmailBody = source.DefaultPurchaseQuoteEmailBody;
            entity.IncludePurchaseOrderNumberInEmail = source.IncludePurchaseOrderNumberInEmail;
            entity.DefaultPurchaseOrderEmailSubject = source.DefaultPurchaseOrderEmailSubject;
            entity.DefaultPurchaseOrderEmailBody = source.DefaultPurchaseOrderEmailBody;
            entity.DefaultStatementEmailSubject = source.DefaultStatementEmailSubject;
            entity.DefaultStatementEmailBody = source.DefaultStatementEmailBody;
            entity.DefaultReceiptEmailSubject = source.DefaultReceiptEmailSubject;
            entity.DefaultReceiptEmailBody = source.DefaultReceiptEmailBody;
            entity.DefaultRemitEmailSubject = source.DefaultRemitEmailSubject;
            entity.DefaultRemitEmailBody = source.DefaultRemitEmailBody;
            entity.DefaultPaySlipEmailSubject = source.DefaultPaySlipEmailSubject;
            entity.DefaultPaySlipEmailBody = source.DefaultPaySlipEmailBody;
            entity.DefaultNewPaySummaryEmailSubject = source.DefaultNewPaySummaryEmailSubject;
            entity.DefaultNewPaySummaryEmailBody = source.DefaultNewPaySummaryEmailBody;
            entity.DefaultAmendmentPaySummaryEmailSubject = source.DefaultAmendmentPaySummaryEmailSubject;
            entity.DefaultAmendmentPaySummaryEmailBody = source.DefaultAmendmentPaySummaryEmailBody;

            // Credit terms are flattened into separate customer and supplier columns on the same
            // record.
            entity.CustomerPaymentType = source.CustomerCreditTerms.PaymentType;
            // CustomerCreditTerms is dereferenced with no null check, so a source without customer
            // terms throws NullReferenceException here and no entity is returned.
            entity.CustomerNumberOfDaysForDiscount = source.CustomerCreditTerms.NumberOfDaysForDiscount;
            entity.CustomerNumberOfDaysForBalanceDue = source.CustomerCreditTerms.NumberOfDaysForBalanceDue;
            entity.CustomerDiscountForEarlyPayment = source.CustomerCreditTerms.DiscountForEarlyPayment;
            entity.CustomerChargeForLatePayment = source.CustomerCreditTerms.ChargeForLatePayment;
            // Supplier terms are read the same way, so a null SupplierCreditTerms also throws
            // before the entity is returned.
            entity.SupplierPaymentType = source.SupplierCreditTerms.PaymentType;
            entity.SupplierNumberOfDaysForDiscount = source.SupplierCreditTerms.NumberOfDaysForDiscount;
            entity.SupplierNumberOfDaysForBalanceDue = source.SupplierCreditTerms.NumberOfDaysForBalanceDue;
            entity.SupplierDiscountForEarlyPayment = source.SupplierCreditTerms.DiscountForEarlyPayment;
            entity.SupplierChargeForLatePayment = source.SupplierCreditTerms.ChargeForLatePayment;

            // The default price level and the tax code ids below are copied as plain ids; no
            // related entities are loaded or attached for them.
            entity.DefaultCustomerPriceLevelId = source.DefaultCustomerPriceLevelId;
            entity.CustomerUseCardTaxCode = source.CustomerUseCardTaxCode;
            entity.VendorUseCardTaxCode = source.VendorUseCardTaxCode;

            entity.DefaultCustomerTaxStatusTaxCodeId = source.DefaultCustomerTaxStatusTaxCodeId;
            entity.DefaultSupplierTaxStatusTaxCodeId = source.DefaultSupplierTaxStatusTaxCodeId;
            entity.DefaultCustomerFreightTaxCodeId = source.DefaultCustomerFreightTaxCodeId;
            entity.DefaultSupplierFreightTaxCodeId = source.DefaultSupplierFreightTaxCodeId;

            entity.DefaultCreditLimitCustomer = source.DefaultCreditLimitCustomer;
            entity.DefaultCreditLimitSupplier = source.DefaultCreditLimitSupplier;
            
            entity.DefaultSendEmailProfileId = source.DefaultSendEmailProfileId;
            entity.IsOnlineEmail = source.IsOnlineEmail;
            // The related send email profile entity is built through another Map overload only
            // when the source supplies the profile object. Otherwise only
            // DefaultSendEmailProfileId is set and the relation stays empty.
            if (source.DefaultSendEmailProfile != null)
                entity.CompanySendEmailProfile = Map(source.DefaultSendEmailProfile);

            entity.UseOnlineBackupRestore = source.UseOnlineBackupRestore;
            // IsNew follows the source, so LLBLGen saves this entity as an insert or as an update
            // according to the caller's flag rather than the constructor's default.
            entity.IsNew = source.IsNew;

            return entity;
        }

        /// <summary>
        /// Maps a service-side bank feed journal line. It carries only the transaction link, the
        /// matching type, the change counter and the IsNew flag.
        /// </summary>
        private static BankFeedJournalLineEntity Map(ISAPIBankFeedJournalLine source)
        {
            var result = new BankFeedJournalLineEntity
            {
                BankFeedTransactionId = source.BankFeedTransactionId,
                RecordId = source.Id
            };

            if (source.ChangeCtr != null)
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

            result.MatchingType = source.MatchingType;
            result.IsNew = source.IsNew;

            return result;
        }

        /// <summary>
        /// Same mapping as the overload above, but for the ARLive line type. IsNew is not copied,
        /// so the entity keeps the value it had when constructed.
        /// </summary>
        private static BankFeedJournalLineEntity Map(IBankFeedJournalLine source)
        {
            var result = new BankFeedJournalLineEntity
            {
                BankFeedTransactionId = source.BankFeedTransactionId,
                RecordId = source.Id
            };

            if (source.ChangeCtr != null)
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());

            result.MatchingType = source.MatchingType;

            return result;
        }

        /// <summary>
        /// Builds a business event with Type fixed at 2 and IsExcludedFromReportablePayments fixed
        /// at false, whatever the source says. Several fields are mapped under different names:
        /// EventId becomes Description, IsFinanciallyDeletable becomes IsDeletable,
        /// IsFinanciallyEditable becomes IsEditable, and ReversedGeneralAccountingEventId becomes
        /// ReversalBusinessEventId.
        /// </summary>
        private static BusinessEventEntity Map(ISAPIGeneralAccountingEvent source)
        {
            var result = new BusinessEventEntity
            {
                Type = 2,
                IsExcludedFromReportablePayments = false
            };

            result.CategoryId = source.CategoryId;

            if (source.ChangeCtr != null)
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            
            result.CurrencyExchangeRate = source.CurrencyExchangeRate;
            result.DateOccurred = source.DateOccurred;
            result.DateOccurredIs13Period = source.DateOccurredIs13Period;
            result.Description = source.EventId;
            result.ForeignCurrencyId = source.ForeignCurrencyId;
            result.ForeignCurrencyCode = source.ForeignCurrencyCode;
            result.RecordId = source.Id;
            result.IsDeposited = source.IsDeposited;
            result.IsDeletable = source.IsFinanciallyDeletable;
            result.IsEditable = source.IsFinanciallyEditable;
            result.IsSystem = source.IsSystem;

            // Each line is cast to dynamic, so the Map overload is picked by the line's runtime
            // type. An ISAPIGeneralAccountingEventLine goes to the line overload below. A runtime
            // type that no overload accepts throws RuntimeBinderException. An empty Lines
            // collection gives an event with no lines, and a null Lines throws.
            foreach (var x in source.Lines)
                result.BusinessEventLinesUsingParent.Add(Map((dynamic)x));

            result.Memo = source.Memo;

            // The result is passed in and reassigned. The helper returns this same instance when
            // Properties is null or has PaymentMethodId 0, and otherwise returns it with a
            // PaymentDetail attached. Because result is never null here, the helper never replaces
            // it with a fresh entity.
            result = Map(result, source.Properties);

            result.ReversalBusinessEventId = source.ReversedGeneralAccountingEventId;
            result.SourceTemplateId = source.SourceTemplateId;
            result.IsNew = source.IsNew;

            // The supplied UID is copied only when the source implements IEntityUidSupport and its
            // UseSuppliedUid is true. In every other case the entity keeps the Uid it was
            // constructed with.
            var uidSupport = source as IEntityUidSupport;

            if (uidSupport != null && uidSupport.UseSuppliedUid)
                result.Uid = source.UID;

            return result;
        }

        /// <summary>
        /// Maps one event line. Type is fixed at 2, matching the value the event mapper sets on the
        /// parent.
        /// </summary>
        private static BusinessEventLineEntity Map(ISAPIGeneralAccountingEventLine source)
        {
            var result = new BusinessEventLineEntity
            {
                Type = 2, 
                AccountId = source.AccountId, 
                Amount = source.Amount.Maybe(a => a.Value), 
                AmountForeign = source.AmountForeign
            };

            // Separate arrays are passed for the current and database values, as in the other
            // overloads.
            if (source.ChangeCtr != null)
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            
            result.Description = source.Description;
            result.RecordId = source.Id;
            result.IsCredit = source.IsCredit;
            result.JobId = source.JobId;
            // The tax transaction goes through a dynamic call, so its overload is chosen by
            // runtime type. When there is none, TaxTransactionId is set to null explicitly, so the
            // saved line has no tax transaction link.
            if (source.TaxTransaction != null)
                result.TaxTransaction = Map((dynamic)source.TaxTransaction);
            else
            {
                result.TaxTransactionId = null;
            }
            result.LineNumber = source.LineNumber;
            result.UnitCount = source.UnitCount;
            result.IsNew = source.IsNew;
            return result;
        }

        /// <summary>
        /// Attaches payment details to an event and returns the event. A null source returns the
        /// instance unchanged, even if it is null. A null instance is replaced by a new
        /// BusinessEventEntity. A PaymentMethodId of 0 attaches nothing. For example, passing a
        /// null instance and details with PaymentMethodId 0 returns a new, empty event that has no
        /// PaymentDetail.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity instance, IPaymentDetails source)
        {
            if (source == null) return instance;

            instance = instance ?? new BusinessEventEntity();

            if (source.PaymentMethodId == 0) return instance;

            var spd = new PaymentDetailEntity
            {
                PaymentMethodId = source.PaymentMethodId,
                Notes = source.Notes
            };

            // Card fields and bank fields are checked independently. A source that implements both
            // ICardPaymentDetails and IBankPaymentDetails gets both sets of fields copied into the
            // same PaymentDetailEntity, and a source implementing neither gets only the method id
            // and notes.
            var cpd = source as ICardPaymentDetails;

            if (cpd != null)
            {
                spd.CardName = cpd.CardName;
                spd.CardNumber = cpd.CardNumber;
                spd.AuthorisationCode = cpd.AuthorisationCode;
            }

            var bpd = source as IBankPaymentDetails;
            
            if (bpd != null)
            {
                spd.ChequeNumber = bpd.ChequeNumber;
                spd.BankNumber = bpd.BankNumber;
                spd.AccountNumber = bpd.AccountNumber;
                spd.AccountName = bpd.AccountName;
            }

            // Any PaymentDetail already on the instance is replaced by the new one.
            instance.PaymentDetail = spd;

            return instance;
        }
    }
}
