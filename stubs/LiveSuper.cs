// Stand-in for the LiveSuper service (remote server that cannot be had here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.MSuper;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services
{
    // Keeps the server's state per company file (CdfId) for the process, since the code creates a new
    // service object for each call. Batch statuses: 1 awaiting authorisation, 2 authorised, 3 reversal completed.
    public class MSuperService : IMSuperService
    {
        private class Batch
        {
            public int StatusCode = 1;
            public string StatusMessage = "Awaiting Authorisation";
            public MSuperPayment Payment;
            public string AuthorisationId;
            public string AuthorisationCode;
        }

        private class CompanyFile
        {
            public int RegistrationStatus;
            public int AvailabilityStatus;
            public string AuthoriserEmail;
            public readonly Dictionary<int, Batch> Batches = new Dictionary<int, Batch>();
            public readonly Dictionary<string, MSuperEmployee> Employees = new Dictionary<string, MSuperEmployee>();
            public readonly HashSet<string> SuperFunds = new HashSet<string>();
        }

        private class RegisterStatus : ILiveServiceRegisterStatus
        {
            public int LiveSuperServiceRegisterStatus { get; set; }
        }

        private class PaymentResult : IMSuperPaymentResult
        {
            public string BatchPaymentId { get; set; }
            public string StatusMessage { get; set; }
            public int StatusCode { get; set; }
        }

        private static readonly Dictionary<Guid, CompanyFile> CompanyFiles = new Dictionary<Guid, CompanyFile>();
        private static readonly Dictionary<string, string> Mailbox = new Dictionary<string, string>();
        private static int _lastId;

        public MSuperService(string liveSuperApiUrl, Version applicationVersion) { }

        public string AuthenticationToken { get; set; }
        public Guid? CdfId { get; set; }

        // What the company file's owner sets up on the LiveSuper site, outside the library.
        public void UpdateCompanyFile(int registrationStatus, int availabilityStatus, string authoriserEmail)
        {
            lock (CompanyFiles)
            {
                var companyFile = Current(false);
                companyFile.RegistrationStatus = registrationStatus;
                companyFile.AvailabilityStatus = availabilityStatus;
                companyFile.AuthoriserEmail = authoriserEmail;
            }
        }

        // The e-mail that carries the authorisation code to the authoriser.
        public static string ReadAuthorisationCode(string email)
        {
            lock (CompanyFiles)
            {
                return Mailbox.TryGetValue(email, out var code) ? code : null;
            }
        }

        public ILiveServiceRegisterStatus GetRegistrationStatus()
        {
            lock (CompanyFiles)
            {
                return new RegisterStatus { LiveSuperServiceRegisterStatus = Current(false).RegistrationStatus };
            }
        }

        public LiveServiceAvailabilityStatus GetSuperServiceAvailabilityStatus()
        {
            lock (CompanyFiles)
            {
                return new LiveServiceAvailabilityStatus { LiveSuperServiceAvailabilityStatus = Current(false).AvailabilityStatus };
            }
        }

        public IMSuperPaymentResult CreateBatchPayment(MSuperPayment payment)
        {
            lock (CompanyFiles)
            {
                var companyFile = Current(true);
                if (payment?.PaySuperannuationEvent == null)
                    throw new ArgumentException("A batch payment needs its pay superannuation event.");
                var id = ++_lastId;
                var batch = new Batch { Payment = payment };
                companyFile.Batches[id] = batch;
                return new PaymentResult { BatchPaymentId = id.ToString(), StatusCode = batch.StatusCode, StatusMessage = batch.StatusMessage };
            }
        }

        public MSuperAuthorisationResult CreateAuthorisation(string batchPaymentId)
        {
            lock (CompanyFiles)
            {
                var companyFile = Current(true);
                var batch = FindBatch(companyFile, batchPaymentId);
                if (batch.StatusCode != 1)
                    throw new InvalidOperationException($"Batch payment {batchPaymentId} is not awaiting authorisation.");
                if (string.IsNullOrEmpty(companyFile.AuthoriserEmail))
                    throw new InvalidOperationException("The company file has no authoriser e-mail address.");
                batch.AuthorisationId = (++_lastId).ToString();
                batch.AuthorisationCode = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                Mailbox[companyFile.AuthoriserEmail] = batch.AuthorisationCode;
                return new MSuperAuthorisationResult { AuthorisationId = batch.AuthorisationId, Email = companyFile.AuthoriserEmail, Status = "Awaiting Second" };
            }
        }

        public MSuperVerifyAuthorisationResult VerifyAuthorisation(string batchPaymentId, string authorisationId, string authorisationCode)
        {
            lock (CompanyFiles)
            {
                var batch = FindBatch(Current(true), batchPaymentId);
                if (batch.StatusCode != 1 || batch.AuthorisationId == null || batch.AuthorisationId != authorisationId || batch.AuthorisationCode != authorisationCode)
                    throw new HuxleySecurityException(ExceptionCodes.FailAlterSuperStatement, $"Authorisation {authorisationId} of batch payment {batchPaymentId} failed.");
                batch.StatusCode = 2;
                batch.StatusMessage = "Authorised";
                batch.AuthorisationCode = null;
                return new MSuperVerifyAuthorisationResult { BatchPaymentStatusCode = batch.StatusCode, BatchPaymentStatus = batch.StatusMessage };
            }
        }

        public MSuperBatchStatusResult GetBatchStatus(List<int> batchPaymentIds)
        {
            lock (CompanyFiles)
            {
                var batches = Current(true).Batches;
                return new MSuperBatchStatusResult
                {
                    RefreshedBatchPaymentStatusList = batchPaymentIds.Where(batches.ContainsKey)
                        .Select(id => new RefreshedBatchPaymentStatus { BatchPaymentId = id, StatusCode = batches[id].StatusCode, StatusMessage = batches[id].StatusMessage })
                        .ToList()
                };
            }
        }

        public MSuperRegisterEmployeesResult RegisterNewEmployees(List<IPaySuperEmployeeRegistrationProjection> employees)
        {
            lock (CompanyFiles)
            {
                var companyFile = Current(true);
                if (employees.Any(e => companyFile.Employees.Values.Any(r => r.CardId == e.CardId)))
                    throw new InvalidOperationException("An employee is already registered.");
                var registered = new List<ILiveCardRegistrationProjection>();
                foreach (var employee in employees)
                {
                    var registration = ARLiveDynamicType<ILiveCardRegistrationProjection>.NewInstance();
                    registration.CardId = employee.CardId;
                    registration.RegistrationId = (++_lastId).ToString();
                    var details = RegisterEmployeesMapper.CreateEmployeeFromProjection(employee);
                    details.RegistrationId = registration.RegistrationId;
                    companyFile.Employees[registration.RegistrationId] = details;
                    registered.Add(registration);
                }
                return new MSuperRegisterEmployeesResult { RegisteredEmployeeList = registered };
            }
        }

        public void UpdateEmployeeDetails(List<IPaySuperEmployeeRegistrationProjection> employees)
        {
            lock (CompanyFiles)
            {
                var companyFile = Current(true);
                var updated = employees.Select(RegisterEmployeesMapper.CreateEmployeeFromProjection).ToList();
                if (updated.Any(e => e.RegistrationId == null || !companyFile.Employees.TryGetValue(e.RegistrationId, out var r) || r.CardId != e.CardId))
                    throw new InvalidOperationException("An employee is not registered.");
                foreach (var employee in updated)
                    companyFile.Employees[employee.RegistrationId] = employee;
            }
        }

        public void UpdateReversalCompleted(string batchPaymentId)
        {
            lock (CompanyFiles)
            {
                var batch = FindBatch(Current(true), batchPaymentId);
                batch.StatusCode = 3;
                batch.StatusMessage = "Reversal Completed";
            }
        }

        public MSuperRegisterSuperFundResult RegisterSuperFund(ISuperannuationFund fund)
        {
            lock (CompanyFiles)
            {
                var superFunds = Current(true).SuperFunds;
                var identifier = fund.SuperFundIdentifier != null && superFunds.Contains(fund.SuperFundIdentifier) ? fund.SuperFundIdentifier : (++_lastId).ToString();
                superFunds.Add(identifier);
                return new MSuperRegisterSuperFundResult { SuperFundIdentifier = identifier };
            }
        }

        private CompanyFile Current(bool signedIn)
        {
            if (!CdfId.HasValue)
                throw new InvalidOperationException("No company file (CdfId) given.");
            if (signedIn && string.IsNullOrEmpty(AuthenticationToken))
                throw new UnauthorizedAccessException("No authentication token given.");
            if (!CompanyFiles.TryGetValue(CdfId.Value, out var companyFile))
                CompanyFiles[CdfId.Value] = companyFile = new CompanyFile();
            return companyFile;
        }

        private static Batch FindBatch(CompanyFile companyFile, string batchPaymentId) =>
            int.TryParse(batchPaymentId, out var id) && companyFile.Batches.TryGetValue(id, out var batch)
                ? batch
                : throw new InvalidOperationException($"Unknown batch payment {batchPaymentId}.");
    }
}
