using System;
using VALNEVIK.ARLive.API.Operations.SuperBatchPaymentStatusRefresh;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.MSuper;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.BusinessOperations
{
    // The host fills in where and as whom the LiveSuper service is called.
    public abstract class LiveSuperBusinessOperation : IBusinessOperation
    {
        public string LiveSuperApiUrl { get; set; }
        public Version AppVersion { get; set; }
        public string Token { get; set; }
        public Guid? CdfId { get; set; }
    }

    public class GetLiveSuperServiceRegistrationStatusBusinessOperation : IBusinessOperation
    {
        public string LiveSuperApiUrl { get; set; }
        public Version AppVersion { get; set; }
        public Guid? CdfId { get; set; }
        public ICompanySettingsProjection CompanySettingsProjection { get; set; }
    }

    public class GetSuperServiceAvailabilityStatusBusinessOperation : IBusinessOperation
    {
        public string LiveSuperApiUrl { get; set; }
        public Version ApplicationVersion { get; set; }
        public Guid? CdfId { get; set; }
        public ICompanySettingsProjection CompanySettingsProjection { get; set; }
    }

    public class CreateSuperBatchPaymentOperation : LiveSuperBusinessOperation
    {
        public IPaySuperannuationEvent Instance { get; set; }
        public string ReferenceData { get; set; }
    }

    public class AuthoriseSuperBatchPaymentOperation : LiveSuperBusinessOperation
    {
        public ISuperBatchPayment Instance { get; set; }
    }

    public class SuperBatchPaymentStatusRefreshBusinessOperation : LiveSuperBusinessOperation
    {
        public SuperBatchPaymentStatus BatchPaymentStatus { get; set; }
    }

    public class RegisterEmployeeWithLiveSuperBusinessOperation : LiveSuperBusinessOperation
    {
        public IPaySuperEmployeeRegistrationProjection EmployeeRegistrationProjection { get; set; }
    }

    public class UpdateEmployeeDetailsWithLiveSuperBusinessOperation : LiveSuperBusinessOperation
    {
        public IPaySuperEmployeeRegistrationProjection EmployeeRegistrationProjection { get; set; }
    }

    public class UpdateReversalCompletedWithLiveSuperBusinessOperation : LiveSuperBusinessOperation
    {
        public string BatchPaymentId { get; set; }
    }

    public class RegisterSuperFundBusinessOperation : LiveSuperBusinessOperation
    {
        public ISuperannuationFund Instance { get; set; }
    }

    public class SuperBatchPaymentOperation : IBusinessOperation
    {
        public SuperBatchPaymentOperation(IPaySuperannuationEvent instance, string superBatchId, string statusMessage, int statusCode)
        {
            Instance = instance;
            SuperBatchId = superBatchId;
            StatusMessage = statusMessage;
            StatusCode = statusCode;
        }

        public IPaySuperannuationEvent Instance { get; }
        public string SuperBatchId { get; }
        public string StatusMessage { get; }
        public int StatusCode { get; }
    }

    public class UpdateSuperBatchStatusBusinessOperation : IBusinessOperation
    {
        public UpdateSuperBatchStatusBusinessOperation(ISuperBatchPayment instance) => Instance = instance;
        public ISuperBatchPayment Instance { get; }
    }

    public class UpdateCompanySettingsRegisteredForSuperBusinessOperation : IBusinessOperation
    {
        public UpdateCompanySettingsRegisteredForSuperBusinessOperation(ICompanySettingsProjection instance, int liveSuperRegistrationStatus)
        {
            Instance = instance;
            LiveSuperRegistrationStatus = liveSuperRegistrationStatus;
        }

        public ICompanySettingsProjection Instance { get; }
        public int LiveSuperRegistrationStatus { get; }
    }

    public class UpdateCompanySettingsSuperServiceStatusBusinessOperation : IBusinessOperation
    {
        public UpdateCompanySettingsSuperServiceStatusBusinessOperation(ICompanySettingsProjection instance, int liveSuperServiceAvailabilityStatus)
        {
            Instance = instance;
            LiveSuperServiceAvailabilityStatus = liveSuperServiceAvailabilityStatus;
        }

        public ICompanySettingsProjection Instance { get; }
        public int LiveSuperServiceAvailabilityStatus { get; }
    }

    public class UpdateLiveCardRegistrationBusinessOperation : IBusinessOperation
    {
        public UpdateLiveCardRegistrationBusinessOperation(ILiveCardRegistrationProjection instance) => Instance = instance;
        public ILiveCardRegistrationProjection Instance { get; }
    }

    public class UpdateSuperannuationFundBusinessOperation : IBusinessOperation
    {
        public UpdateSuperannuationFundBusinessOperation(string superFundIdentifier) => SuperFundIdentifier = superFundIdentifier;
        public string SuperFundIdentifier { get; }
    }

    public class UpdateSuperannuationFundIsPaySuperFundBusinessOperation : IBusinessOperation { }
}
