using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperations
{
    public class DeclareStpPayRunBusinessOperation : IBusinessOperation { }
    public class GetFeatureSettingsBusinessOperation : IBusinessOperation { }
    public class GetOnlineInvoiceBusinessOperation : IBusinessOperation { }
    public class GetPayBillOnlineDataBusinessOperation : IBusinessOperation { }
    public class GetSentEmailsLogBusinessOperation : IBusinessOperation { }
    public class InvoiceControlsRequestBusinessOperation : IBusinessOperation { }
    public class OnlinePaymentSettingsRequestBusinessOperation : IBusinessOperation { }
    public class PaymentValidationRequestBusinessOperation : IBusinessOperation { }
    public class SendPayEventBusinessOperation : IBusinessOperation { }
    public class EmployeePayEventBusinessOperation : IBusinessOperation { }
    public class GetEmailLogViaPopeyeBusinessOperation : IBusinessOperation { }
    public class GetFeatureSettingsViaFeatureToggleServiceBusinessOperation : IBusinessOperation { }
    public class GetMerchantConfigBusinessOperation : IBusinessOperation { }
    public class GetOnlineInvoiceViaPopeyeResultBusinessOperation : IBusinessOperation { }
    public class GetPayBillOnlineDataViaPopeyeResultBusinessOperation : IBusinessOperation { }
    public class NotificationRequestBusinessOperation : IBusinessOperation { }
    public class PaymentValidationResultBusinessOperation : IBusinessOperation { }
    public class StpBusinessOperation : IBusinessOperation { }
}
