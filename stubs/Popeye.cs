// Stand-in for the Popeye e-mail server (cannot be had here): hands out and keeps the online invoices that e-mails link to, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.BusinessLayer.API.Services.Popeye;
using VALNEVIK.ARLive.BusinessOperations;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.Popeye
{
    public class PopeyeEmailService : IPopeyeEmailService
    {
        // Online invoices handed out, in order; each one is logged as an e-mail sent. Kept for the
        // process since callers create a new service for each call.
        private static readonly List<(Guid CompanyFileId, SentEmail Email)> OnlineInvoices = new List<(Guid, SentEmail)>();

        public GetOnlineInvoiceViaPopeyeResultBusinessOperation GetOnlineInvoice(GetOnlineInvoiceBusinessOperation operation)
        {
            lock (OnlineInvoices)
            {
                var email = OnlineInvoices.FirstOrDefault(i => i.CompanyFileId == operation.CompanyFileId && i.Email.InvoiceId == operation.InvoiceId).Email;
                if (email == null)
                {
                    email = new SentEmail { InvoiceId = operation.InvoiceId, OnlineInvoiceId = Guid.NewGuid(), SentAt = DateTime.UtcNow };
                    OnlineInvoices.Add((operation.CompanyFileId, email));
                }

                return new GetOnlineInvoiceViaPopeyeResultBusinessOperation { CompanyFileId = operation.CompanyFileId, InvoiceId = email.InvoiceId, OnlineInvoiceId = email.OnlineInvoiceId };
            }
        }

        public GetPayBillOnlineDataViaPopeyeResultBusinessOperation GetPayBillOnlineData(GetPayBillOnlineDataBusinessOperation operation)
        {
            lock (OnlineInvoices)
            {
                var found = OnlineInvoices.FirstOrDefault(i => i.Email.OnlineInvoiceId == operation.OnlineInvoiceId);
                return new GetPayBillOnlineDataViaPopeyeResultBusinessOperation
                {
                    OnlineInvoiceId = operation.OnlineInvoiceId,
                    Found = found.Email != null,
                    CompanyFileId = found.CompanyFileId,
                    InvoiceId = found.Email?.InvoiceId ?? 0
                };
            }
        }

        public GetEmailLogViaPopeyeBusinessOperation GetSentEmailsLog(GetSentEmailsLogBusinessOperation operation)
        {
            lock (OnlineInvoices)
            {
                return new GetEmailLogViaPopeyeBusinessOperation
                {
                    CompanyFileId = operation.CompanyFileId,
                    SentEmails = OnlineInvoices.Where(i => i.CompanyFileId == operation.CompanyFileId)
                        .Select(i => new SentEmail { InvoiceId = i.Email.InvoiceId, OnlineInvoiceId = i.Email.OnlineInvoiceId, SentAt = i.Email.SentAt })
                        .ToList()
                };
            }
        }
    }
}
