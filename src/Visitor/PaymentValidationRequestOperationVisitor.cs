using System;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services.PaymentValidation;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    /// <summary>
    /// Visitor used to Modify Payment validation requests
    /// </summary>
    public class PaymentValidationRequestOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        public PaymentValidationRequestOperationVisitor() {
            // The default builds a real PaymentValidationService; tests can replace the factory
            // with a stub.
            PaymentValidationServiceFactory = ()=> new PaymentValidationService();
        }

            
        public Func<IPaymentValidationService> PaymentValidationServiceFactory {
            get;
            set;
        }
            

        /// <summary>
        /// Maps a payment validation request operation through the payment validation service.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        public override IBusinessOperation Map(IBusinessOperation input)
        {
            // A new service is built for each matching request, and whatever it returns takes the
            // request's place in the tree.
            if (input is PaymentValidationRequestBusinessOperation operation) return PaymentValidationServiceFactory().ProcessRequest(operation);
            return input;
        }
    }
}
