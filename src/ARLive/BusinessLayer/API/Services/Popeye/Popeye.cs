/*
 * One email service contract: each method takes a request operation and returns a result operation
 * of a named type, not a bare IBusinessOperation.
 */
using VALNEVIK.ARLive.BusinessOperations;

namespace VALNEVIK.ARLive.BusinessLayer.API.Services.Popeye
{
    public interface IPopeyeEmailService
    {
        GetOnlineInvoiceViaPopeyeResultBusinessOperation GetOnlineInvoice(GetOnlineInvoiceBusinessOperation operation);
        GetPayBillOnlineDataViaPopeyeResultBusinessOperation GetPayBillOnlineData(GetPayBillOnlineDataBusinessOperation operation);
        GetEmailLogViaPopeyeBusinessOperation GetSentEmailsLog(GetSentEmailsLogBusinessOperation operation);
    }
}
