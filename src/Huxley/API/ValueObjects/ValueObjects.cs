/*
 * Interfaces and one holder class for values carried on events and payroll lines: time
 * allocations, job allocations, payment terms, and a single untyped property value.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.ValueObjects
{
    public interface IPayRunTimeAllocationData
    {
        int? TimeSheetId { get; }
        int? ActivitySlipId { get; }
        decimal HoursPaid { get; }
    }
    public class PropertyObject
    {
        /// <summary>
        /// Typed as object, so value types such as int or decimal are boxed on assignment, and
        /// readers must cast back to the type they expect.
        /// </summary>
        public object Value { get; set; }
    }
    public interface IEmployeePaymentEventFinancialLineJobAllocation
    {
        IMutableAmount Amount { get; }
        bool IsReimbursed { get; }
        int? JobId { get; }
    }
    public interface ITerm
    {
        int PaymentType { get; }
        int NumberOfDaysForDiscount { get; }
        int NumberOfDaysForBalanceDue { get; }
        decimal DiscountForEarlyPayment { get; }
        decimal ChargeForLatePayment { get; }
    }
}
