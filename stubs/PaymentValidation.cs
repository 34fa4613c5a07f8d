// Stand-in for the PaymentValidation service (remote server that cannot be had here).
namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.PaymentValidation
{
    public class PaymentValidationService { }
}
