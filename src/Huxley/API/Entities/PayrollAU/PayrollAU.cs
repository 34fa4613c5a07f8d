/*
 * Payroll contracts: a superannuation payment event with its lines, superannuation funds, pay
 * events, and a family of employee payment line interfaces. Every line interface extends
 * IEmployeePaymentEventLineBase for Id, IsNew and ChangeCtr and adds its own fields. Most add an
 * AccountId, an IMutableAmount and a job allocation list, while the entitlement line holds hours
 * and dates but no amount. CalculatedNetAmount tells the line kinds apart by type pattern.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Entities.PayrollAU
{
    public interface IEmployeePaymentEventAllocation
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        decimal AllocationAmount { get; }
        int AllocationType { get; }
        IBankingDetails BankingDetails { get; }
        decimal CalculatedAmount { get; }
    }
    public interface IEmployeePaymentTemplate { }
    public interface IPaySuperannuationEvent : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int AccountId { get; }
        int? BFCreationRuleId { get; }
        int? CardId { get; }
        int? ReversedPaySuperannuationEventId { get; }
        string EventId { get; }
        int? ForeignCurrencyId { get; }
        string ForeignCurrencyCode { get; }
        bool IsFinanciallyDeletable { get; }
        bool IsFinanciallyEditable { get; }
        string Memo { get; }
        DateTime DateOccurred { get; }
        /// <summary>
        /// An emitted instance holds null here until a list is assigned.
        /// </summary>
        IList<IPaySuperannuationEventLine> Lines { get; }
    }
    public interface IPaySuperannuationEventLine
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int AccountId { get; }
        /// <summary>
        /// Value on IMutableAmount is settable, so an amount can change through this get-only
        /// property. A CloneFactory copy holds the same IMutableAmount the source returned, so a
        /// Value set on one is seen through the other.
        /// </summary>
        IMutableAmount Amount { get; }
        int LineNumber { get; }
        int? EmployeePaymentEventId { get; }
        int? EmployeePaymentEventLineId { get; }
        int? SuperannuationFundId { get; }
    }
    public interface ISuperannuationFund : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        bool IsSystem { get; }
        string Description { get; }
        string SuperProductId { get; }
        string SuperProductName { get; }
        string SuperProductAbn { get; }
        string ContactPhoneNumber { get; }
        string EmployerMembershipNumber { get; }
        string Website { get; }
        string BankNumber { get; }
        string AccountNumber { get; }
        string ElectronicServiceAddress { get; }
        bool IsPaySuperFund { get; }
        /// <summary>
        /// The only settable member; MSuperRegisterSuperFundResult carries a string of the same
        /// name.
        /// </summary>
        string SuperFundIdentifier { get; set; }
        string FundAddress { get; }
        int? FundType { get; }
    }
    public interface IEmployeePayEvent
    {
        /// <summary>
        /// Identified by RecordId with a separate EmployeePaymentEventId and, unlike the line
        /// interfaces, it has no IsNew.
        /// </summary>
        int RecordId { get; }
        byte[] ChangeCtr { get; }
        int EmployeePaymentEventId { get; }
        DateTime CreationDate { get; }
        int? PayrunId { get; }
        int EventType { get; }
        DateTime? ProcessDate { get; }
        string ProcessUser { get; }
        bool IsAdjustment { get; }
        decimal? FinalPayNormalGrossPay { get; }
    }
    /// <summary>
    /// No line interface redeclares these members, so an emitted line class has exactly one Id,
    /// IsNew and ChangeCtr.
    /// </summary>
    public interface IEmployeePaymentEventLineBase
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
    }
    /// <summary>
    /// In CalculatedNetAmount, this line and the hourly-wages line add their Amount.Value, and a
    /// null Amount counts as zero. Example: a 1000 wage line, a 200 tax line and a 50 before-tax
    /// superannuation deduction line give 1000 - 200 - 50 = 750.
    /// </summary>
    public interface IEmployeePaymentEventLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        int PayrollCategoryId { get; }
    }
    public interface IEmployeePaymentEventHourlyWagesLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        int HourlyWagesPayrollCategoryId { get; }
        int? EntitlementPayrollCategoryId { get; }
        decimal Hours { get; }
        DateTime? StartDate { get; }
        DateTime? EndDate { get; }
        string Notes { get; }
    }
    /// <summary>
    /// Has hours and dates but no Amount, so CalculatedNetAmount counts it as zero.
    /// </summary>
    public interface IEmployeePaymentEventEntitlementLine : IEmployeePaymentEventLineBase
    {
        int EntitlementPayrollCategoryId { get; }
        decimal Hours { get; }
        DateTime? StartDate { get; }
        DateTime? EndDate { get; }
    }
    public interface IEmployeePaymentEventDeductionLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        bool IsLiabilityPaid { get; }
        int DeductionPayrollCategoryId { get; }
    }
    /// <summary>
    /// This line has an Amount, as does the superannuation expense line, yet CalculatedNetAmount
    /// counts both as zero.
    /// </summary>
    public interface IEmployeePaymentEventExpenseLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        bool IsLiabilityPaid { get; }
        int ExpenseAccountId { get; }
        int ExpensePayrollCategoryId { get; }
    }
    public interface IEmployeePaymentEventTaxLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        bool IsLiabilityPaid { get; }
        int TaxPayrollCategoryId { get; }
    }
    public interface IEmployeePaymentEventSuperannuationDeductionAfterTaxLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        bool IsLiabilityPaid { get; }
        int SuperannuationDeductionAfterTaxPayrollCategoryId { get; }
    }
    public interface IEmployeePaymentEventSuperannuationDeductionBeforeTaxLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        bool IsLiabilityPaid { get; }
        int SuperannuationDeductionBeforeTaxPayrollCategoryId { get; }
    }
    public interface IEmployeePaymentEventSuperannuationExpenseLine : IEmployeePaymentEventLineBase
    {
        int AccountId { get; }
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentEventFinancialLineJobAllocation> JobAllocationList { get; }
        bool IsLiabilityPaid { get; }
        int ExpenseAccountId { get; }
        int SuperannuationExpensePayrollCategoryId { get; }
    }
}
