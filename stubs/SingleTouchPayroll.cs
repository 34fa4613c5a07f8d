// Stand-in for the single touch payroll server (cannot be had here): checks declarations and keeps the pay events it is sent, in memory.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessOperations;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.SingleTouchPayroll
{
    public class SingleTouchPayrollService : ISingleTouchPayrollService
    {
        // Pay events received, by company file and pay run; kept for the process since callers
        // create a new service for each call.
        private static readonly ConcurrentDictionary<(Guid, int), SendPayEventBusinessOperation> PayEvents = new ConcurrentDictionary<(Guid, int), SendPayEventBusinessOperation>();

        public void SendPayEvent(SendPayEventBusinessOperation operation) => PayEvents[(operation.GlobalId, operation.PayRunId)] = operation;

        public IList<ValidationResult> SubmitDeclaration(string stpDeclarationUrl, string authToken, int timeoutSeconds, Guid globalId, int payRunId, string declarerName, string userRole)
        {
            var results = new List<ValidationResult>();
            void Require(bool present, string name)
            {
                if (!present)
                {
                    results.Add(new ValidationResult($"{name} is required.", new[] { name }));
                }
            }

            Require(!string.IsNullOrWhiteSpace(stpDeclarationUrl), nameof(DeclareStpPayRunBusinessOperation.StpDeclarationUrl));
            Require(!string.IsNullOrWhiteSpace(authToken), nameof(DeclareStpPayRunBusinessOperation.AuthToken));
            Require(timeoutSeconds > 0, nameof(DeclareStpPayRunBusinessOperation.TimeoutSeconds));
            Require(globalId != Guid.Empty, nameof(DeclareStpPayRunBusinessOperation.GlobalId));
            Require(payRunId > 0, nameof(DeclareStpPayRunBusinessOperation.PayRunId));
            Require(!string.IsNullOrWhiteSpace(declarerName), nameof(DeclareStpPayRunBusinessOperation.DeclarerName));
            Require(!string.IsNullOrWhiteSpace(userRole), nameof(DeclareStpPayRunBusinessOperation.UserRole));

            // A declaration declares a pay run whose pay event was sent before.
            if (globalId != Guid.Empty && payRunId > 0 && !PayEvents.ContainsKey((globalId, payRunId)))
            {
                results.Add(new ValidationResult($"No pay event was sent for pay run {payRunId}.", new[] { nameof(DeclareStpPayRunBusinessOperation.PayRunId) }));
            }

            return results;
        }
    }
}
