/*
 * Sends a single touch payroll pay event for each SendPayEventBusinessOperation visited and
 * ignores all other operation types.
 */
using System;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.SingleTouchPayroll;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class PayEventOperationVisitor : ApplyVisitor<IBusinessOperation>
    {
        /// <summary>
        /// The factory is invoked once per matching operation, so with the default each send uses a
        /// fresh service instance. Replacing it changes which service sends.
        /// </summary>
        public Func<ISingleTouchPayrollService> SingleTouchPayrollServiceFactory { get; set; }

        public PayEventOperationVisitor()
        {
            SingleTouchPayrollServiceFactory = () => new SingleTouchPayrollService();
        }

        public override void Apply(IBusinessOperation input)
        {
            var sendPayEventBusinessOperation = input as SendPayEventBusinessOperation;
            if (sendPayEventBusinessOperation != null)
            {
                // If the factory property has been set to null, this call throws.
                SingleTouchPayrollServiceFactory().SendPayEvent(sendPayEventBusinessOperation);
            }
        }
    }
}
