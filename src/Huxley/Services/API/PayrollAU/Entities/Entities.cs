/*
 * Read-only interfaces describe payroll entities as this API layer exposes them: an employee
 * payment event, which is both a business event and an aggregate root, and an employee payment
 * summary that carries ETP information and a list of summary field lines. Most of the shapes
 * repeat an identity (Id, or UID and EventId on the event), IsNew and ChangeCtr. The summary
 * fields are sorted into standard, nameable, superannuation and fringe benefit kinds by interface
 * rather than by extra data.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.Services.API.PayrollAU.Entities
{
    public interface ISAPIEmployeePaymentEvent : IBusinessEventBase, IAggregateRoot
    {
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        Guid UID { get; }
        string EventId { get; }
        int? AccountId { get; }
        int? ActivitySlipTransactionId { get; }
        string Address { get; }
        IMutableAmount AllocatedAmount { get; }
        int? BFCreationRuleId { get; }
        string CardCompanyName { get; }
        string CardFirstName { get; }
        string CardLastName { get; }
        int? CardId { get; }
        int? CategoryId { get; }
        bool ChequeAlreadyPrinted { get; }
        decimal? CurrencyExchangeRate { get; }
        string ForeignCurrencyCode { get; }
        int? ForeignCurrencyId { get; }
        DateTime DateOccurred { get; }
        int DeliveryAction { get; }
        int DeliveryIntention { get; }
        IDictionary<int, IEmployeePaymentEventAllocation> EmployeePaymentEventAllocations { get; }
        bool IsElectronicallyProcessed { get; }
        bool IsFinanciallyDeletable { get; }
        bool IsFinanciallyEditable { get; }
        IList<IEmployeePaymentEventLineBase> Lines { get; }
        string Memo { get; }
        int? NumberOfPayPeriods { get; }
        int PaymentMethod { get; }
        int? PayPeriodCount { get; }
        DateTime? PayPeriodStart { get; }
        DateTime? PayPeriodEnd { get; }
        IDictionary<string, PropertyObject> Properties { get; }
        int? ReversedEmployeePaymentEventId { get; }
        IList<IPayRunTimeAllocationData> TimeAllocationData { get; }
        int? EtpReason { get; }
    }
    public interface ISAPIEmployeePaymentSummary : IEmployeePaymentSummary
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int? EmployeePayrollDetailsId { get; }
        int? PaymentSummarySessionId { get; }
        ISAPIEtpInformation EtpInformation { get; }
        // Standard, nameable, superannuation and fringe benefit fields; each is mapped by its own type.
        IList<object> Lines { get; }
    }
    public interface ISAPIEtpInformation
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
    }
    public interface ISAPIReportableEmployeePaymentSummaryField
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        decimal Amount { get; }
        decimal GeneratedAmount { get; }
        long ReportablePaymentSummaryFieldId { get; }
    }
    /// <summary>
    /// Adds no members, so a standard field is told apart from the other reportable fields only by
    /// its type; the superannuation field below works the same way.
    /// </summary>
    public interface ISAPIStandardEmployeePaymentSummaryField : ISAPIReportableEmployeePaymentSummaryField { }
    public interface ISAPINameableEmployeePaymentSummaryField : ISAPIReportableEmployeePaymentSummaryField
    {
        string Description { get; }
    }
    public interface ISAPISuperannuationEmployeePaymentSummaryField : ISAPIReportableEmployeePaymentSummaryField { }
    /// <summary>
    /// Repeats the reportable field's members instead of deriving from
    /// ISAPIReportableEmployeePaymentSummaryField, and its ReportablePaymentSummaryFieldId is an
    /// int rather than a long. Code written against the reportable interface therefore does not
    /// accept fringe benefit fields.
    /// </summary>
    public interface ISAPIFringeBenefitEmployeePaymentSummaryField
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        decimal Amount { get; }
        decimal GeneratedAmount { get; }
        int ReportablePaymentSummaryFieldId { get; }
    }
    /// <summary>
    /// Exempt fringe benefits add nothing to the fringe benefit shape, so only the type tells them
    /// apart.
    /// </summary>
    public interface ISAPIExemptFringeBenefitEmployeePaymentSummaryField : ISAPIFringeBenefitEmployeePaymentSummaryField { }
}
