/*
 * Business operations for requests to outside services and for the results that come back, all
 * plain data holders with settable properties. STP requests share GlobalId and PayRunId through
 * StpBusinessOperation. Several requests pair with a result type that repeats the request's ids
 * and adds what came back, such as an online invoice id, a Found flag, sent emails or feature
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperations
{
    public class StpBusinessOperation : IBusinessOperation
    {
        public Guid GlobalId { get; set; }
        public int PayRunId { get; set; }
    }

    public class DeclareStpPayRunBusinessOperation : StpBusinessOperation
    {
        public string StpDeclarationUrl { get; set; }
        public string AuthToken { get; set; }
        public int TimeoutSeconds { get; set; }
        public string DeclarerName { get; set; }
        public string UserRole { get; set; }
        /// <summary>
        /// A settable list of DataAnnotations results, null until something assigns it.
        /// </summary>
        public IList<ValidationResult> ValidationResults { get; set; }
    }

    /// <summary>
    /// Adds nothing to the shared GlobalId and PayRunId.
    /// </summary>
    public class SendPayEventBusinessOperation : StpBusinessOperation { }

    public class EmployeePayEventBusinessOperation : IBusinessOperation
    {
        public IEmployeePayEvent Instance { get; set; }
    }

    public class GetOnlineInvoiceBusinessOperation : IBusinessOperation
    {
        public Guid CompanyFileId { get; set; }
        public int InvoiceId { get; set; }
    }

    /// <summary>
    /// Result counterpart of GetOnlineInvoiceBusinessOperation: it repeats the company file and
    /// invoice ids and adds the online invoice id.
    /// </summary>
    public class GetOnlineInvoiceViaPopeyeResultBusinessOperation : IBusinessOperation
    {
        public Guid CompanyFileId { get; set; }
        public int InvoiceId { get; set; }
        public Guid OnlineInvoiceId { get; set; }
    }

    public class GetPayBillOnlineDataBusinessOperation : IBusinessOperation
    {
        public Guid OnlineInvoiceId { get; set; }
    }

    /// <summary>
    /// Result counterpart of GetPayBillOnlineDataBusinessOperation: it repeats OnlineInvoiceId and
    /// adds a Found flag together with the company file and invoice ids.
    /// </summary>
    public class GetPayBillOnlineDataViaPopeyeResultBusinessOperation : IBusinessOperation
    {
        public Guid OnlineInvoiceId { get; set; }
        public bool Found { get; set; }
        public Guid CompanyFileId { get; set; }
        public int InvoiceId { get; set; }
    }

    public class GetSentEmailsLogBusinessOperation : IBusinessOperation
    {
        public Guid CompanyFileId { get; set; }
    }

    public class GetEmailLogViaPopeyeBusinessOperation : IBusinessOperation
    {
        public Guid CompanyFileId { get; set; }
        public IList<SentEmail> SentEmails { get; set; }
    }

    /// <summary>
    /// One entry of a sent-email log: the invoice, its online invoice id and when it was sent.
    /// </summary>
    public class SentEmail
    {
        public int InvoiceId { get; set; }
        public Guid OnlineInvoiceId { get; set; }
        public DateTime SentAt { get; set; }
    }

    public class GetFeatureSettingsBusinessOperation : IBusinessOperation
    {
        // Feature name to the value used when the toggle service does not know the feature yet.
        public IDictionary<string, bool> DefaultSettings { get; set; }
    }

    public class GetFeatureSettingsViaFeatureToggleServiceBusinessOperation : IBusinessOperation
    {
        /// <summary>
        /// Same dictionary shape as the request's DefaultSettings, keyed by feature name.
        /// </summary>
        public IDictionary<string, bool> FeatureSettings { get; set; }
    }

    public class PaymentValidationRequestBusinessOperation : IBusinessOperation
    {
        public string Bsb { get; set; }
        public string AccountNumber { get; set; }
        public string AccountName { get; set; }
        public decimal Amount { get; set; }
    }

    public class PaymentValidationResultBusinessOperation : IBusinessOperation
    {
        public PaymentValidationRequestBusinessOperation Request { get; set; }
        public IList<string> Errors { get; set; }
        /// <summary>
        /// True exactly when Errors has no entries; Errors must be assigned before this is read,
        /// because the property is null by default.
        /// </summary>
        public bool IsValid => Errors.Count == 0;
    }

    /// <summary>
    /// These four requests carry no data; their type alone says what is asked for.
    /// </summary>
    public class OnlinePaymentSettingsRequestBusinessOperation : IBusinessOperation { }
    public class InvoiceControlsRequestBusinessOperation : IBusinessOperation { }
    public class GetMerchantConfigBusinessOperation : IBusinessOperation { }
    public class NotificationRequestBusinessOperation : IBusinessOperation { }
}
