/*
 * Contracts for a superannuation payment service. Batch creation returns an IMSuperPaymentResult.
 * The authorisation, verification and reversal calls then name a batch by a string id, the same
 * type as that result's BatchPaymentId, while GetBatchStatus takes integer ids.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.MSuper;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.BusinessLayer.API.Services
{
    public interface IMSuperPaymentResult
    {
        string BatchPaymentId { get; }
        string StatusMessage { get; }
        int StatusCode { get; }
    }

    public interface IMSuperService
    {
        /// <summary>
        /// The token and CdfId are settable state on the service object rather than arguments
        /// passed with each call.
        /// </summary>
        string AuthenticationToken { get; set; }
        Guid? CdfId { get; set; }
        ILiveServiceRegisterStatus GetRegistrationStatus();
        LiveServiceAvailabilityStatus GetSuperServiceAvailabilityStatus();
        IMSuperPaymentResult CreateBatchPayment(MSuperPayment payment);
        MSuperAuthorisationResult CreateAuthorisation(string batchPaymentId);
        MSuperVerifyAuthorisationResult VerifyAuthorisation(string batchPaymentId, string authorisationId, string authorisationCode);
        MSuperBatchStatusResult GetBatchStatus(List<int> batchPaymentIds);
        MSuperRegisterEmployeesResult RegisterNewEmployees(List<IPaySuperEmployeeRegistrationProjection> employees);
        void UpdateEmployeeDetails(List<IPaySuperEmployeeRegistrationProjection> employees);
        void UpdateReversalCompleted(string batchPaymentId);
        MSuperRegisterSuperFundResult RegisterSuperFund(ISuperannuationFund fund);
    }
}
