/*
 * One caller-supplied merchant contract whose two methods each take a request operation and return
 * a result typed only as IBusinessOperation.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessLayer.API.Services.OnlinePayments
{
    // Handed in by the library's caller.
    public interface IMerchantConfigService
    {
        IBusinessOperation GetOnlinePaymentSettings(OnlinePaymentSettingsRequestBusinessOperation operation);
        IBusinessOperation GetInvoiceControls(InvoiceControlsRequestBusinessOperation operation);
    }
}
