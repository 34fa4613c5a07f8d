/*
 * Sends super-service requests through an IMSuperService and turns each reply into the next
 * business operation, or returns the input operation unchanged when nothing needs storing. Every
 * method gets its service from the static MSuperServiceFactory, passing the operation's API URL,
 * application version, token and CdfId. Single-operation methods mostly compare the reply with a
 * stored projection or copy reply fields into an update operation. The batch methods build one
 * service from the first operation's credentials, send all items in one call, and map reply items
 * back to inputs through a dictionary keyed by id. Replacing MSuperServiceFactory changes the
 * service used by every method here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.MSuper;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public static class ExternalServiceOperationMappers
    {
        #region Constructors
        /// <summary>
        /// Runs before any member is used, so MSuperServiceFactory starts out as the default
        /// constructor wrapper and stays so unless a caller assigns another delegate.
        /// </summary>
        static ExternalServiceOperationMappers()
        {
            MSuperServiceFactory = CreateMSuperServiceFactory;
        }
        #endregion

        #region AddBusinessOperation
        /// <summary>
        /// Pass-through overload for operations with no more specific overload; the operation comes
        /// back unchanged.
        /// </summary>
        public static IBusinessOperation AddBusinessOperation(IBusinessOperation businessOperation)
        {
            return businessOperation;
        }

        public static IBusinessOperation AddBusinessOperation(CreateSuperBatchPaymentOperation businessOperation)
        {
            // The new operation keeps the same payment instance and adds the batch id, status
            // message and status code from the service reply.
            var response = PostSuperBatchPayment(businessOperation);
            return new SuperBatchPaymentOperation(
                businessOperation.Instance,
                response.BatchPaymentId,
                response.StatusMessage,
                response.StatusCode);
        }

        public static IBusinessOperation AddBusinessOperation(GetLiveSuperServiceRegistrationStatusBusinessOperation businessOperation)
        {
            // Passes null as the token; only the URL, version and CdfId are given for this status
            // query.
            var superService = MSuperServiceFactory(businessOperation.LiveSuperApiUrl, businessOperation.AppVersion, null, businessOperation.CdfId);
            return AddBusinessOperation(businessOperation, superService);
        }

        /// <summary>
        /// Without a CdfId no request is made and the status counts as 0. An update operation is
        /// returned only when the stored SuperStatus differs: stored 1 and service 0 gives an
        /// update carrying 0, while equal values return the original operation, meaning nothing
        /// changes.
        /// </summary>
        public static IBusinessOperation AddBusinessOperation(GetLiveSuperServiceRegistrationStatusBusinessOperation businessOperation, IMSuperService superService)
        {
            ILiveServiceRegisterStatus response;
            if (!businessOperation.CdfId.HasValue)
            {
                response = ARLiveDynamicType<ILiveServiceRegisterStatus>.NewInstance();
                response.LiveSuperServiceRegisterStatus = 0;
            }
            else
            {
                // Set here as well because the service may come from the caller rather than from
                // the factory.
                superService.CdfId = businessOperation.CdfId;
                response = superService.GetRegistrationStatus();
            }
            var registrationStatus = response.LiveSuperServiceRegisterStatus;
            return businessOperation.CompanySettingsProjection.SuperStatus != registrationStatus ?
                new UpdateCompanySettingsRegisteredForSuperBusinessOperation(businessOperation.CompanySettingsProjection, registrationStatus) :
                businessOperation;
        }

        public static IBusinessOperation AddBusinessOperation(GetSuperServiceAvailabilityStatusBusinessOperation businessOperation)
        {
            var superService = MSuperServiceFactory(businessOperation.LiveSuperApiUrl, businessOperation.ApplicationVersion, null, businessOperation.CdfId);
            // Unlike the registration check, the service is called whether or not CdfId has a
            // value.
            superService.CdfId = businessOperation.CdfId;
            var response = superService.GetSuperServiceAvailabilityStatus();
            var availabilityStatus = response.LiveSuperServiceAvailabilityStatus;
            // Same rule as the registration check: a differing SuperServiceStatus yields an update
            // operation, an equal one returns the input.
            return businessOperation.CompanySettingsProjection.SuperServiceStatus != availabilityStatus ?
                new UpdateCompanySettingsSuperServiceStatusBusinessOperation(businessOperation.CompanySettingsProjection, availabilityStatus) :
                businessOperation;
        }

        private static IMSuperPaymentResult PostSuperBatchPayment(CreateSuperBatchPaymentOperation businessOperation)
        {
            var superService = MSuperServiceFactory(businessOperation.LiveSuperApiUrl, businessOperation.AppVersion, businessOperation.Token, businessOperation.CdfId);
            // Token and CdfId are set again after the factory call, so a replacement factory that
            // ignores those arguments still yields a configured service.
            superService.AuthenticationToken = businessOperation.Token;
            superService.CdfId = businessOperation.CdfId;
            var payment = new MSuperPayment { PaySuperannuationEvent = businessOperation.Instance, ReferenceData = businessOperation.ReferenceData };
            return superService.CreateBatchPayment(payment);
        }

        /// <summary>
        /// Arguments are URL, application version, authentication token and CdfId, in that order.
        /// </summary>
        public static Func<string, Version, string, Guid?, IMSuperService> MSuperServiceFactory { get; set; }

        private static IMSuperService CreateMSuperServiceFactory(string liveSuperApiUrl, Version applicationVersion, string authenticationToken, Guid? cdfId)
        {
            // Default factory: URL and version go to the constructor, token and CdfId are set
            // through the object initializer.
            return new MSuperService(liveSuperApiUrl, applicationVersion) { AuthenticationToken = authenticationToken, CdfId = cdfId };
        }

        public static IBusinessOperation AddBusinessOperation(AuthoriseSuperBatchPaymentOperation businessOperation)
        {
            // AuthorisePayment changes the instance in place, so the returned update operation
            // carries the new authorisation and batch status.
            AuthorisePayment(businessOperation);
            return new UpdateSuperBatchStatusBusinessOperation(businessOperation.Instance);
        }

        /// <summary>
        /// Runs one step of a two-step authorisation. With no status or "Undefined", it creates an
        /// authorisation and stores the reply's id, email and status. With "Awaiting Second", it
        /// verifies using the stored id and code, then records the batch status from the reply. Any
        /// other status throws HuxleySecurityException with the status, batch id and authorisation
        /// id.
        /// </summary>
        private static void AuthorisePayment(AuthoriseSuperBatchPaymentOperation businessOperation)
        {
            var superService = MSuperServiceFactory(businessOperation.LiveSuperApiUrl, businessOperation.AppVersion, businessOperation.Token, businessOperation.CdfId);
            var paymentInstance = businessOperation.Instance;
            var authorisation = paymentInstance.CurrentAuthorisation;
            if (authorisation.Status == null || authorisation.Status.Message == "Undefined")
            {
                var response = superService.CreateAuthorisation(paymentInstance.BatchPaymentId);
                authorisation.AuthorisationId = response.AuthorisationId;
                authorisation.Email = response.Email;
                authorisation.Status = new AuthorisationStatus(response.Status);
            }
            else if (authorisation.Status.Message == "Awaiting Second")
            {
                var response = superService.VerifyAuthorisation(paymentInstance.BatchPaymentId, authorisation.AuthorisationId, authorisation.AuthorisationCode);
                // The status is set to the fixed text "Authorised" and not read from the
                // verification reply.
                authorisation.Status = new AuthorisationStatus("Authorised");
                paymentInstance.BatchPaymentStatus = new BatchPaymentStatus(response.BatchPaymentStatusCode, response.BatchPaymentStatus);
            }
            else
                throw new HuxleySecurityException(ExceptionCodes.FailAlterSuperStatement, string.Format("Unexpected authorisation status: '{0}', BatchPaymentId: '{1}', AuthorisationId: '{2}'", authorisation.Status.Message, paymentInstance.BatchPaymentId, authorisation.AuthorisationId));
        }

        public static IEnumerable<IBusinessOperation> GetBatchStatusFromMSuperService(IList<SuperBatchPaymentStatusRefreshBusinessOperation> businessOperations)
        {
            // Null or empty input returns an empty sequence and no service is created.
            if (businessOperations == null || !businessOperations.Any())
                return Enumerable.Empty<IBusinessOperation>();
            var updateSuperBatchStatusBusinessOperations = new List<UpdateSuperBatchStatusBusinessOperation>();

            var firstBusinessOperation = businessOperations.First();

            // The first operation's URL, version, token and CdfId are used for the whole list.
            IMSuperService superService = MSuperServiceFactory(firstBusinessOperation.LiveSuperApiUrl, firstBusinessOperation.AppVersion, firstBusinessOperation.Token, firstBusinessOperation.CdfId);

            // Keys are the stored batch ids converted to int; ToDictionary throws if two
            // operations share an id.
            var storedBatchPaymentStatuses = businessOperations.Select(a => a.BatchPaymentStatus).ToDictionary(s => Convert.ToInt32(s.BatchPaymentId));
            var response = superService.GetBatchStatus(storedBatchPaymentStatuses.Keys.ToList());
            foreach (var refreshedBatchPaymentStatus in response.RefreshedBatchPaymentStatusList)
            {
                // The indexer throws KeyNotFoundException if the reply holds an id that was not
                // sent. Only changed codes make an update: stored 2 and refreshed 3 adds one,
                // while equal codes are skipped.
                if (refreshedBatchPaymentStatus.StatusCode != storedBatchPaymentStatuses[refreshedBatchPaymentStatus.BatchPaymentId].Status.Code)
                {
                    var newBatchPaymentStatus = new BatchPaymentStatus(refreshedBatchPaymentStatus.StatusCode, refreshedBatchPaymentStatus.StatusMessage);
                    var superBatchPayment = ARLiveDynamicType<ISuperBatchPayment>.NewInstance();
                    // The int id is turned back into a culture-invariant string for the new batch
                    // payment.
                    superBatchPayment.BatchPaymentId = refreshedBatchPaymentStatus.BatchPaymentId.ToString(CultureInfo.InvariantCulture);
                    superBatchPayment.BatchPaymentStatus = newBatchPaymentStatus;
                    updateSuperBatchStatusBusinessOperations.Add(new UpdateSuperBatchStatusBusinessOperation(superBatchPayment));
                }
            }
            return updateSuperBatchStatusBusinessOperations;
        }

        public static IEnumerable<IBusinessOperation> RegisterEmployeesWithLiveSuper(IList<RegisterEmployeeWithLiveSuperBusinessOperation> businessOperations)
        {
            if (businessOperations == null || !businessOperations.Any())
                return Enumerable.Empty<IBusinessOperation>();
            var updateLiveCardRegistrationBusinessOperations = new List<UpdateLiveCardRegistrationBusinessOperation>();
            // Keyed by CardId so reply items can be matched to inputs; duplicate CardIds throw.
            var employeeRegistrationProjections = businessOperations.Select(a => a.EmployeeRegistrationProjection).ToDictionary(a => a.CardId);
            var firstBusinessOperation = businessOperations.First();

            var superService = MSuperServiceFactory(firstBusinessOperation.LiveSuperApiUrl, firstBusinessOperation.AppVersion, firstBusinessOperation.Token, firstBusinessOperation.CdfId);
            superService.AuthenticationToken = firstBusinessOperation.Token;
            superService.CdfId = firstBusinessOperation.CdfId;

            // All projections are registered in a single request with the first operation's
            // credentials.
            var response = superService.RegisterNewEmployees(employeeRegistrationProjections.Values.ToList());
            foreach (var registeredEmployee in response.RegisteredEmployeeList)
            {
                // Each reply CardId must be one that was sent. A new
                // LiveCardRegistrationProjection replaces any existing one and holds only the
                // returned registration id.
                var employee = employeeRegistrationProjections[registeredEmployee.CardId];
                employee.LiveCardRegistrationProjection = ARLiveDynamicType<ILiveCardRegistrationProjection>.NewInstance();
                employee.LiveCardRegistrationProjection.RegistrationId = registeredEmployee.RegistrationId;
                // Hashed after the projection gets its new registration id; the hash goes on the
                // reply item, which becomes the update operation's payload.
                registeredEmployee.CardInfoHash = SerializeAndHash(employee);
                updateLiveCardRegistrationBusinessOperations.Add(new UpdateLiveCardRegistrationBusinessOperation(registeredEmployee));
            }
            return updateLiveCardRegistrationBusinessOperations;
        }

        public static IEnumerable<IBusinessOperation> UpdateEmployeeDetailsWithLiveSuper(IList<UpdateEmployeeDetailsWithLiveSuperBusinessOperation> businessOperations)
        {
            if (businessOperations == null || !businessOperations.Any())
                return Enumerable.Empty<IBusinessOperation>();
            var updateLiveCardRegistrationBusinessOperations = new List<UpdateLiveCardRegistrationBusinessOperation>();
            var employeeRegistrationProjections = businessOperations.Select(a => a.EmployeeRegistrationProjection).ToDictionary(a => a.CardId);
            var firstBusinessOperation = businessOperations.First();

            IMSuperService superService = MSuperServiceFactory(firstBusinessOperation.LiveSuperApiUrl, firstBusinessOperation.AppVersion, firstBusinessOperation.Token, firstBusinessOperation.CdfId);
            superService.AuthenticationToken = firstBusinessOperation.Token;
            superService.CdfId = firstBusinessOperation.CdfId;

            // The same list is both sent and walked below, so every employee sent gets an update
            // operation.
            var employees = employeeRegistrationProjections.Values.ToList();
            // No value from this call is used; each employee's hash is recomputed after it.
            superService.UpdateEmployeeDetails(employees);
            foreach (var employee in employees)
            {
                // Each projection must already have a LiveCardRegistrationProjection, because its
                // CardInfoHash is written and the projection itself becomes the update payload.
                employee.LiveCardRegistrationProjection.CardInfoHash = SerializeAndHash(employee);
                updateLiveCardRegistrationBusinessOperations.Add(new UpdateLiveCardRegistrationBusinessOperation(employee.LiveCardRegistrationProjection));
            }
            return updateLiveCardRegistrationBusinessOperations;
        }

        public static void UpdateReversalCompletedWithLiveSuper(IList<UpdateReversalCompletedWithLiveSuperBusinessOperation> businessOperations)
        {
            if (businessOperations == null || !businessOperations.Any())
                return;
            var firstBusinessOperation = businessOperations.First();
            // Null or empty input returns before a service is created; otherwise one service
            // handles every reversal.
            var superService = MSuperServiceFactory(firstBusinessOperation.LiveSuperApiUrl, firstBusinessOperation.AppVersion, firstBusinessOperation.Token, firstBusinessOperation.CdfId);
            superService.AuthenticationToken = firstBusinessOperation.Token;
            superService.CdfId = firstBusinessOperation.CdfId;

            // The first operation's credentials serve the whole list; each operation's
            // BatchPaymentId is sent.
            foreach (var businessOperation in businessOperations)
                superService.UpdateReversalCompleted(businessOperation.BatchPaymentId);
        }

        /// <summary>
        /// Builds the employee model from the projection with RegisterEmployeesMapper, then hashes
        /// its serialised form into an int.
        /// </summary>
        private static int SerializeAndHash(IPaySuperEmployeeRegistrationProjection employee)
        {
            return MSuperUtility.SerializeAndHash(RegisterEmployeesMapper.CreateEmployeeFromProjection(employee));
        }

        /// <summary>
        /// One request per operation; the reply's fund identifier is wrapped in an update
        /// operation.
        /// </summary>
        public static IBusinessOperation RegisterSuperFundWithLiveSuper(RegisterSuperFundBusinessOperation businessOperation)
        {
            var superService = MSuperServiceFactory(businessOperation.LiveSuperApiUrl, businessOperation.AppVersion, businessOperation.Token, businessOperation.CdfId);
            superService.AuthenticationToken = businessOperation.Token;
            superService.CdfId = businessOperation.CdfId;
            var response = superService.RegisterSuperFund(businessOperation.Instance);
            return new UpdateSuperannuationFundBusinessOperation(response.SuperFundIdentifier);
        }

        #endregion
    }
}
