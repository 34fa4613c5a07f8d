/*
 * Turns each visited business operation into the operation returned by the injected e-mail invoice
 * service's AddBusinessOperation.
 */
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class EmailInvoiceRequestOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        private readonly IEmailInvoiceService _emailInvoiceService;

        public EmailInvoiceRequestOperationVisitor(IEmailInvoiceService emailInvoiceService)
        {
            _emailInvoiceService = emailInvoiceService;
        }

        public override IBusinessOperation Map(IBusinessOperation input)
        {
            // The dynamic cast moves overload resolution to runtime, so the service overload is
            // chosen by the input's concrete type rather than by IBusinessOperation.
            return _emailInvoiceService.AddBusinessOperation((dynamic)input);
        }
    }
}
