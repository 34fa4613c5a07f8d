/*
 * Replaces each GetOnlineInvoiceBusinessOperation with the operation returned by the email
 * service's GetOnlineInvoice call, and passes every other operation through unchanged. The service
 * comes from a settable factory that by default builds a new PopeyeEmailService on each call, so
 * every matching operation gets a fresh instance unless the factory is replaced.
 */
using System;
using VALNEVIK.ARLive.BusinessLayer.API.Services.Popeye;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.Popeye;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{ 
    public class OnlineInvoiceOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        public Func<IPopeyeEmailService> PopeyeEmailServiceFactory { get; set; }
        public OnlineInvoiceOperationVisitor()
        {
            PopeyeEmailServiceFactory = () => new PopeyeEmailService();
        }

        public override IBusinessOperation Map(IBusinessOperation input)
        {
            if (input is GetOnlineInvoiceBusinessOperation operation)
            {
                return PopeyeEmailServiceFactory().GetOnlineInvoice(operation);
            }

            return input;

        }
    }
}
