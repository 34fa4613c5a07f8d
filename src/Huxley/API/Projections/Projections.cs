/*
 * Interfaces that describe the read shapes of stored rows: card registrations, pay run documents,
 * company settings, accounts, payroll details, bank feed links and accounting properties. Some of
 * them expose setters so callers can fill them in. IAccountProjection and the payroll detail, bank
 * feed and validation shapes are read-only. IPaySuperEmployeeRegistrationProjection nests a whole
 * card registration projection, so one object carries both the employee's names and the
 * registration.
 */
using System;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ILiveCardRegistrationProjection
    {
        int Id { get; set; }
        byte[] ChangeCtr { get; set; }
        int CardId { get; set; }
        string RegistrationId { get; set; }
        int CardInfoHash { get; set; }
    }
    public interface IPayRunDocument : IAggregateRoot
    {
        /// <summary>
        /// ChangeCtr has only a getter here, while ReferenceDataContainer can be reassigned by
        /// callers.
        /// </summary>
        byte[] ChangeCtr { get; }
        IPayRunReferenceDataContainer ReferenceDataContainer { get; set; }
    }
    public interface IPaySuperEmployeeRegistrationProjection
    {
        int CardId { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        DateTime? DateOfBirth { get; set; }
        /// <summary>
        /// This holds the full registration projection rather than just its Id, so one read returns
        /// names and registration together. Its own CardId is a separate value from the CardId
        /// above.
        /// </summary>
        ILiveCardRegistrationProjection LiveCardRegistrationProjection { get; set; }
    }
    public interface ICompanySettingsProjection
    {
        int Id { get; set; }
        int SuperStatus { get; set; }
        int SuperServiceStatus { get; set; }
    }
    /// <summary>
    /// Every member is read-only. Level and ClassificationForStatementOfCashFlow are short, like
    /// the ChartLevel and classification columns of AccountEntity, whereas the business Account
    /// stores both as int.
    /// </summary>
    public interface IAccountProjection
    {
        int Id { get; }
        byte[] ChangeCtr { get; }
        Guid UID { get; }
        int? ForeignCurrencyId { get; }
        int? ParentAccountId { get; }
        int? TaxCodeId { get; }
        string AccountDescription { get; }
        string AccountName { get; }
        string AccountNumber { get; }
        string AccountantLinkCode { get; }
        AccountType AccountType { get; }
        AccountSubType SubType { get; }
        short Level { get; }
        short ClassificationForStatementOfCashFlow { get; }
        decimal OpeningBalance { get; }
        decimal? OpeningBalanceForeign { get; }
        bool DisplayInLocalCurrency { get; }
        string Identifier { get; }
        bool IsHeader { get; }
        bool IsImmutable { get; }
        bool IsSystem { get; }
        bool IsVisible { get; }
        bool IsProfitAndLossAccount { get; }
        int? LastCheckNumber { get; }
        DateTime? LastReconcileDate { get; }
        bool PostingDisabled { get; }
        bool ReportSubtotal { get; }
    }
    public interface IEmployeePayrollDetailProjection
    {
        DateTime? DateOfBirth { get; }
    }
    public interface IBankFeedJournalLineProjection
    {
        /// <summary>
        /// Both ids are non-nullable here, while BankFeedJournalLineEntity stores
        /// BankFeedTransactionId as int?. Copying from that entity therefore needs a decision about
        /// null.
        /// </summary>
        int BankFeedTransactionId { get; }
        int JournalLineId { get; }
    }
    public interface IPayRunDocumentProjection
    {
        /// <summary>
        /// Both are plain strings with the same names as the two string columns of
        /// PayRunDocumentEntity.
        /// </summary>
        string ActivePayRun { get; set; }
        string ReferenceData { get; set; }
    }
    public interface IAccountingPropertiesValidationProjection
    {
        DateTime StartOfFinancialYear { get; }
    }
    public interface IPayRunReferenceDataContainer { }
}
