using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessLayer.API.Services
{
    // Handed in by the library's caller. The visitor passes each operation as dynamic, so the
    // overload for the operation's own type is chosen at run time; any other goes to the first.
    public interface IEmailInvoiceService
    {
        IBusinessOperation AddBusinessOperation(IBusinessOperation operation);
        IBusinessOperation AddBusinessOperation(GetOnlineInvoiceViaPopeyeResultBusinessOperation operation);
    }

    // Handed in by the library's caller; overloads chosen at run time as for IEmailInvoiceService.
    public interface INotificationService
    {
        IBusinessOperation AddBusinessOperation(IBusinessOperation operation);
        IBusinessOperation AddBusinessOperation(NotificationRequestBusinessOperation operation);
    }

    public interface IFeatureToggleService
    {
        GetFeatureSettingsViaFeatureToggleServiceBusinessOperation GetFeatureSettings(GetFeatureSettingsBusinessOperation operation);
    }

    public interface IPaymentValidationService
    {
        PaymentValidationResultBusinessOperation ProcessRequest(PaymentValidationRequestBusinessOperation operation);
    }

    public interface ISingleTouchPayrollService
    {
        IList<ValidationResult> SubmitDeclaration(string stpDeclarationUrl, string authToken, int timeoutSeconds, Guid globalId, int payRunId, string declarerName, string userRole);
        void SendPayEvent(SendPayEventBusinessOperation operation);
    }
}
