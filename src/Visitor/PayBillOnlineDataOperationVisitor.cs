/*
 * Swaps each GetPayBillOnlineDataBusinessOperation for the operation that the email service's
 * GetPayBillOnlineData call returns, leaving all other operations as they are. A settable factory
 * supplies the service and by default creates a new PopeyeEmailService for every matching
 * operation, so tests or callers can substitute their own before the visit.
 */
using System;
using VALNEVIK.ARLive.BusinessLayer.API.Services.Popeye;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.Popeye;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class PayBillOnlineDataOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        public Func<IPopeyeEmailService> PopeyeEmailServiceFactory { get; set; }
        public PayBillOnlineDataOperationVisitor()
        {
            PopeyeEmailServiceFactory = () => new PopeyeEmailService();
        }

        public override IBusinessOperation Map(IBusinessOperation input)
        {
            if (input is GetPayBillOnlineDataBusinessOperation operation)
            {
                return PopeyeEmailServiceFactory().GetPayBillOnlineData(operation);
            }

            return input;
        }
    }
}
