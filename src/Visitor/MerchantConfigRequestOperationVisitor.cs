/*
 * Replaces online-payment settings requests and invoice-controls requests in the tree with
 * whatever the merchant config service returns for them. Every other operation is returned as it
 * is. Map is a one-to-one transform, so the service's result takes the request's place.
 */
using VALNEVIK.ARLive.BusinessLayer.API.Services.OnlinePayments;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class MerchantConfigRequestOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        private readonly IMerchantConfigService _merchantConfigService;

        public MerchantConfigRequestOperationVisitor(IMerchantConfigService onlinePaymentSettingsService)
        {
            _merchantConfigService = onlinePaymentSettingsService;
        }

        public override IBusinessOperation Map(IBusinessOperation input)
        {
            var operation = input as OnlinePaymentSettingsRequestBusinessOperation;
            if (operation != null)
            {
                // Settings requests are tested first, so an operation of both types would be
                // handled only as a settings request.
                return _merchantConfigService.GetOnlinePaymentSettings(operation);
            }

            var invoiceControlsOperation = input as InvoiceControlsRequestBusinessOperation;
            if(invoiceControlsOperation != null)
            {
                return _merchantConfigService.GetInvoiceControls(invoiceControlsOperation);
            }

            return input; // no change
        }
    }
}
