/*
 * For each declare-pay-run operation met during a visit, submits the declaration to the single
 * touch payroll service and stores the returned results on that operation. Other operation types
 * are passed over.
 */
using System;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.SingleTouchPayroll;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class DeclareStpPayRunOperationVisitor : ApplyVisitor<IBusinessOperation>
    {
        /// <summary>
        /// The property is settable so another service can be supplied; by default each call builds
        /// a new service.
        /// </summary>
        public Func<ISingleTouchPayrollService> SingleTouchPayrollServiceFactory { get; set; }

        public DeclareStpPayRunOperationVisitor()
        {
            SingleTouchPayrollServiceFactory = () 
                => new SingleTouchPayrollService();
        }

        public override void Apply(IBusinessOperation input)
        {
            var operation = input as DeclareStpPayRunBusinessOperation;

            // null check
            if (operation == null)
            {
                return;
            }

            // A fresh service is made for each matching operation. Its result replaces whatever
            // ValidationResults held, and an exception from the submission propagates out of
            // Apply.
            var result = SingleTouchPayrollServiceFactory()
                .SubmitDeclaration(
                    operation.StpDeclarationUrl, 
                    operation.AuthToken,
                    operation.TimeoutSeconds,
                    operation.GlobalId,
                    operation.PayRunId,
                    operation.DeclarerName, 
                    operation.UserRole);

            operation.ValidationResults = result;
        }
    }
}
