using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperations
{
    public class AuthoriseSuperBatchPaymentOperation : IBusinessOperation { }
    public class CreateSuperBatchPaymentOperation : IBusinessOperation { }
    public class GetLiveSuperServiceRegistrationStatusBusinessOperation : IBusinessOperation { }
    public class GetSuperServiceAvailabilityStatusBusinessOperation : IBusinessOperation { }
    public class RegisterEmployeeWithLiveSuperBusinessOperation : IBusinessOperation { }
    public class RegisterSuperFundBusinessOperation : IBusinessOperation { }
    public class SuperBatchPaymentOperation : IBusinessOperation { }
    public class SuperBatchPaymentStatusRefreshBusinessOperation : IBusinessOperation { }
    public class UpdateCompanySettingsRegisteredForSuperBusinessOperation : IBusinessOperation { }
    public class UpdateCompanySettingsSuperServiceStatusBusinessOperation : IBusinessOperation { }
    public class UpdateEmployeeDetailsWithLiveSuperBusinessOperation : IBusinessOperation { }
    public class UpdateLiveCardRegistrationBusinessOperation : IBusinessOperation { }
    public class UpdateReversalCompletedWithLiveSuperBusinessOperation : IBusinessOperation { }
    public class UpdateSuperBatchStatusBusinessOperation : IBusinessOperation { }
    public class UpdateSuperannuationFundBusinessOperation : IBusinessOperation { }
    public class UpdateSuperannuationFundIsPaySuperFundBusinessOperation : IBusinessOperation { }
}
