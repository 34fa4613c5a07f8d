namespace VALNEVIK.ARLive.BusinessLayer.API.Services
{
    public interface IEmailInvoiceService { }
    public interface IFeatureToggleService { }
    public interface INotificationService { }
    public interface IPaymentValidationService { }
    public interface ISingleTouchPayrollService { }
}
