namespace VALNEVIK.Huxley.API.Entities.PayrollAU
{
    public interface IEmployeePaymentEventAllocation { }
    public interface IEmployeePaymentEventHourlyWagesLine { }
    public interface IEmployeePaymentTemplate { }
    public interface IPaySuperannuationEvent { }
    public interface IPaySuperannuationEventLine { }
    public interface ISuperannuationFund { }
    public interface IEmployeePayEvent { }
    public interface IEmployeePaymentEventDeductionLine { }
    public interface IEmployeePaymentEventEntitlementLine { }
    public interface IEmployeePaymentEventExpenseLine { }
    public interface IEmployeePaymentEventLine { }
    public interface IEmployeePaymentEventSuperannuationDeductionAfterTaxLine { }
    public interface IEmployeePaymentEventSuperannuationDeductionBeforeTaxLine { }
    public interface IEmployeePaymentEventSuperannuationExpenseLine { }
    public interface IEmployeePaymentEventTaxLine { }
    public interface IEmployeePaymentEventLineBase { }
}
