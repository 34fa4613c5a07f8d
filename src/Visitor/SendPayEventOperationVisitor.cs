/*
 * Sends a pay event through the single touch payroll service for each
 * SendPayEventBusinessOperation visited and ignores every other operation. The service comes from
 * a settable factory, which by default builds a new SingleTouchPayrollService on each call, so it
 * can be replaced before visiting.
 */
using System;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.SingleTouchPayroll;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class SendPayEventOperationVisitor : ApplyVisitor<IBusinessOperation>
    {
        public Func<ISingleTouchPayrollService> SingleTouchPayrollServiceFactory { get; set; }
        public SendPayEventOperationVisitor()
        {
            SingleTouchPayrollServiceFactory = () => new SingleTouchPayrollService();
        }
        public override void Apply(IBusinessOperation input)
        {
            if (!(input is SendPayEventBusinessOperation operation))
            {
                return;
            }

            SingleTouchPayrollServiceFactory().SendPayEvent(operation);
        }
    }
}
