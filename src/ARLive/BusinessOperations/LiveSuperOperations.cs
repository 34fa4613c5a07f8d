/*
 * Business operations that carry the data for LiveSuper requests and for the local updates that
 * follow them. The request types derive from LiveSuperBusinessOperation, so each carries the
 * service URL, application version, token and CdfId alongside its own payload, all as settable
 * properties. The two status queries stand apart: they carry URL, version, CdfId and the company
 * settings projection, but no token. The remaining types are immutable and are built once through
 * primary constructors. They hold what a local update needs, such as a settings projection plus a
 * new status number.
 */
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

    /// <summary>
    /// Same members as the registration status query, except that the version property is named
    /// ApplicationVersion instead of AppVersion, so the two types cannot be read through one
    /// property name.
    /// </summary>
    public class GetSuperServiceAvailabilityStatusBusinessOperation : IBusinessOperation
    {
        public string LiveSuperApiUrl { get; set; }
        public Version ApplicationVersion { get; set; }
        public Guid? CdfId { get; set; }
        public ICompanySettingsProjection CompanySettingsProjection { get; set; }
    }

    /// <summary>
    /// Pairs the pay superannuation event with free-form ReferenceData; the connection details come
    /// from the base class.
    /// </summary>
    public class CreateSuperBatchPaymentOperation : LiveSuperBusinessOperation
    {
        public IPaySuperannuationEvent Instance { get; set; }
        public string ReferenceData { get; set; }
    }

    /// <summary>
    /// Carries the batch payment itself rather than the event it came from.
    /// </summary>
    public class AuthoriseSuperBatchPaymentOperation : LiveSuperBusinessOperation
    {
        public ISuperBatchPayment Instance { get; set; }
    }

    /// <summary>
    /// Besides the inherited connection details, it carries only the SuperBatchPaymentStatus value
    /// to refresh.
    /// </summary>
    public class SuperBatchPaymentStatusRefreshBusinessOperation : LiveSuperBusinessOperation
    {
        public SuperBatchPaymentStatus BatchPaymentStatus { get; set; }
    }

    public class RegisterEmployeeWithLiveSuperBusinessOperation : LiveSuperBusinessOperation
    {
        public IPaySuperEmployeeRegistrationProjection EmployeeRegistrationProjection { get; set; }
    }

    /// <summary>
    /// Takes the same employee registration projection as the register operation above, so only the
    /// type tells the two requests apart.
    /// </summary>
    public class UpdateEmployeeDetailsWithLiveSuperBusinessOperation : LiveSuperBusinessOperation
    {
        public IPaySuperEmployeeRegistrationProjection EmployeeRegistrationProjection { get; set; }
    }

    /// <summary>
    /// Names the batch payment by its string id only.
    /// </summary>
    public class UpdateReversalCompletedWithLiveSuperBusinessOperation : LiveSuperBusinessOperation
    {
        public string BatchPaymentId { get; set; }
    }

    public class RegisterSuperFundBusinessOperation : LiveSuperBusinessOperation
    {
        public ISuperannuationFund Instance { get; set; }
    }

    /// <summary>
    /// Holds a batch payment outcome: the event, the batch id, and a status message and code, all
    /// fixed at construction.
    /// </summary>
    public class SuperBatchPaymentOperation(IPaySuperannuationEvent instance, string superBatchId, string statusMessage, int statusCode) : IBusinessOperation
    {
        public IPaySuperannuationEvent Instance { get; } = instance;
        public string SuperBatchId { get; } = superBatchId;
        public string StatusMessage { get; } = statusMessage;
        public int StatusCode { get; } = statusCode;
    }

    public class UpdateSuperBatchStatusBusinessOperation(ISuperBatchPayment instance) : IBusinessOperation
    {
        public ISuperBatchPayment Instance { get; } = instance;
    }

    /// <summary>
    /// The new registration status travels as a plain int next to the projection it belongs to; the
    /// next type does the same for service availability.
    /// </summary>
    public class UpdateCompanySettingsRegisteredForSuperBusinessOperation(ICompanySettingsProjection instance, int liveSuperRegistrationStatus) : IBusinessOperation
    {
        public ICompanySettingsProjection Instance { get; } = instance;
        public int LiveSuperRegistrationStatus { get; } = liveSuperRegistrationStatus;
    }

    public class UpdateCompanySettingsSuperServiceStatusBusinessOperation(ICompanySettingsProjection instance, int liveSuperServiceAvailabilityStatus) : IBusinessOperation
    {
        public ICompanySettingsProjection Instance { get; } = instance;
        public int LiveSuperServiceAvailabilityStatus { get; } = liveSuperServiceAvailabilityStatus;
    }

    public class UpdateLiveCardRegistrationBusinessOperation(ILiveCardRegistrationProjection instance) : IBusinessOperation
    {
        public ILiveCardRegistrationProjection Instance { get; } = instance;
    }

    /// <summary>
    /// Names the fund by a string identifier, unlike RegisterSuperFundBusinessOperation, which
    /// carries the fund object.
    /// </summary>
    public class UpdateSuperannuationFundBusinessOperation(string superFundIdentifier) : IBusinessOperation
    {
        public string SuperFundIdentifier { get; } = superFundIdentifier;
    }

    /// <summary>
    /// Carries no data; its type alone names the update.
    /// </summary>
    public class UpdateSuperannuationFundIsPaySuperFundBusinessOperation : IBusinessOperation { }
}
