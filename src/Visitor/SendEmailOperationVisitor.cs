/*
 * Maps each visited business operation: a GetSentEmailsLogBusinessOperation is replaced by
 * whatever the email service returns for its sent-emails log, and any other operation is returned
 * unchanged.
 */
using System;
using VALNEVIK.ARLive.BusinessLayer.API.Services.Popeye;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.Popeye;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class SendEmailOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        /// <summary>
        /// Replaceable factory that Map calls once for each matching operation; the constructor
        /// defaults it to creating a new PopeyeEmailService.
        /// </summary>
        public Func<IPopeyeEmailService> PopeyeEmailServiceFactory { get; set; }

        public SendEmailOperationVisitor()
        {
            PopeyeEmailServiceFactory = () => new PopeyeEmailService();
        }

        public override IBusinessOperation Map(IBusinessOperation input)
        {
            var operation = input as GetSentEmailsLogBusinessOperation;

            if (operation != null)
                return PopeyeEmailServiceFactory().GetSentEmailsLog(operation);

            return input;
        }
    }
}
