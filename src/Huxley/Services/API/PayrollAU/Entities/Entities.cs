namespace VALNEVIK.Huxley.Services.API.PayrollAU.Entities
{
    public interface ISAPIEmployeePaymentEvent { }
    public interface ISAPIEmployeePaymentSummary { }
    public interface ISAPIExemptFringeBenefitEmployeePaymentSummaryField { }
    public interface ISAPIFringeBenefitEmployeePaymentSummaryField { }
    public interface ISAPINameableEmployeePaymentSummaryField { }
    public interface ISAPIReportableEmployeePaymentSummaryField { }
    public interface ISAPIStandardEmployeePaymentSummaryField { }
    public interface ISAPISuperannuationEmployeePaymentSummaryField { }
}
