using System.Linq;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.Services.API.PayrollAU.Entities;

namespace VALNEVIK.Huxley.API.Extensions
{
    public static class EmployeePaymentEventExtensions
    {
        // The pay that reaches the employee: wages less tax, deductions and superannuation deductions.
        // Entitlement, expense and superannuation expense lines do not change it; a line without an
        // amount counts as zero.
        public static decimal CalculatedNetAmount(this ISAPIEmployeePaymentEvent paymentEvent) =>
            paymentEvent.Lines.Sum(line => line switch
            {
                IEmployeePaymentEventLine wage => wage.Amount?.Value ?? 0m,
                IEmployeePaymentEventHourlyWagesLine wage => wage.Amount?.Value ?? 0m,
                IEmployeePaymentEventTaxLine tax => -(tax.Amount?.Value ?? 0m),
                IEmployeePaymentEventDeductionLine deduction => -(deduction.Amount?.Value ?? 0m),
                IEmployeePaymentEventSuperannuationDeductionBeforeTaxLine super => -(super.Amount?.Value ?? 0m),
                IEmployeePaymentEventSuperannuationDeductionAfterTaxLine super => -(super.Amount?.Value ?? 0m),
                _ => 0m
            });
    }
}
