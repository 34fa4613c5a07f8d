/*
 * Entity contracts made only of properties, most of them get-only, several marked with the
 * member-less IAggregateRoot; none declares a method. ARLiveDynamicType can emit a class for any
 * of them, and CloneFactory can fill one, passing nested interfaces and byte arrays by reference.
 */
using System;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Entities
{
    /// <summary>
    /// None is 0 and Unaltered is 1; inserting or reordering members changes the stored numbers.
    /// </summary>
    public enum VoucherOrigin { None, Unaltered }

    public interface IAccountRegister : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int AccountId { get; }
        int Year { get; }
        int Month { get; }
        decimal? UnitCount { get; }
        /// <summary>
        /// Register and Register13Period share the IRegisterActivity shape. Its two amounts are
        /// nullable, so a missing value stays distinct from zero.
        /// </summary>
        IRegisterActivity Register { get; }
        IRegisterActivity Register13Period { get; }
    }
    public interface IRegisterActivity
    {
        decimal? Activity { get; }
        decimal? Adjustment { get; }
    }
    public interface IBankingDetails
    {
        string BankNumber { get; }
        string AccountNumber { get; }
        string ABAAccountNumber { get; }
        string AccountName { get; }
        string Detail1 { get; }
        string Detail2 { get; }
        string Detail3 { get; }
        string FinancialInstitutionName { get; }
    }
    public interface IBusinessEventBase
    {
        int Id { get; }
        int? ConnectedBusinessEventId { get; }
        int? ReversalBusinessEventId { get; }
    }
    public interface ICompanyDefaultForm : IAggregateRoot
    {
        int Id { get; }
        byte[] ChangeCtr { get; }
        bool IsNew { get; }
        string FormName { get; }
        int FormType { get; }
    }
    public interface ICompanySendEmailProfile : IAggregateRoot
    {
        int Id { get; }
        byte[] ChangeCtr { get; }
        bool IsNew { get; }
        string FromName { get; }
        string ReplyToEmail { get; }
        string Ccme { get; }
        string CctoEmail { get; }
        int SendEmailOption { get; }
    }
    public interface IContactLog : IAggregateRoot
    {
        byte[] ChangeCtr { get; }
        int CardId { get; }
        DateTime ContactDate { get; }
        DateTime? NextContactDate { get; }
        string Notes { get; }
        string ContactName { get; }
        string ElapseTime { get; }
    }
    public interface IEmployeePaymentSummary : IAggregateRoot { }
    /// <summary>
    /// Declares nothing itself, so an emitted IGeneralAccountingEvent gets Id and both connected
    /// ids from IBusinessEventBase.
    /// </summary>
    public interface IGeneralAccountingEvent : IBusinessEventBase, IAggregateRoot { }
    public interface ILineCollection { }
    public interface ILinkedDocument : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        /// <summary>
        /// DocumentId and BusinessEventLifecycleUid are the only members settable through the
        /// interface. The others can be written only on an emitted class, through its added
        /// setters.
        /// </summary>
        Guid DocumentId { get; set; }
        Guid BusinessEventLifecycleUid { get; set; }
    }
    public interface IMultiCurrencyEnabled
    {
        decimal? CurrencyExchangeRate { get; }
        string ForeignCurrencyCode { get; }
        int? ForeignCurrencyId { get; }
    }
    public interface IOrderedItem
    {
        int LineNumber { get; }
    }
    public interface IPaymentDetails
    {
        int PaymentMethodId { get; }
        string Notes { get; }
    }
    /// <summary>
    /// BankNumber, AccountNumber and AccountName match IBankingDetails by name and type, so
    /// CloneFactory's by-name read can take them from an IBankingDetails source. PaymentMethodId
    /// and Notes come from IPaymentDetails.
    /// </summary>
    public interface IBankPaymentDetails : IPaymentDetails
    {
        string ChequeNumber { get; }
        string BankNumber { get; }
        string AccountNumber { get; }
        string AccountName { get; }
    }
    public interface ICardPaymentDetails : IPaymentDetails
    {
        string CardName { get; }
        string CardNumber { get; }
        string AuthorisationCode { get; }
    }
    public interface IShipping
    {
        string Address { get; }
        int DocumentActionIntended { get; }
    }
    public interface ITransferEvent { }
    /// <summary>
    /// Unlike most entities here, it does not extend IAggregateRoot.
    /// </summary>
    public interface IInvoicePaymentSchedule
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int SaleEventId { get; }
        int InstallmentNumber { get; }
        string Description { get; }
        int Type { get; }
        decimal ReceivableAmount { get; }
        decimal ReceivedAmount { get; }
        DateTime DueDate { get; }
        int ScheduleStatus { get; }
    }
}
