// Stand-in for the payment validation server (cannot be had here): checks a payment's bank details and amount.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessOperations;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services.PaymentValidation
{
    public class PaymentValidationService : IPaymentValidationService
    {
        public PaymentValidationResultBusinessOperation ProcessRequest(PaymentValidationRequestBusinessOperation operation)
        {
            var errors = new List<string>();
            if (!Regex.IsMatch(operation.Bsb ?? "", "^[0-9]{3}-?[0-9]{3}$"))
            {
                errors.Add("The BSB must have six digits.");
            }

            if (!Regex.IsMatch(operation.AccountNumber ?? "", "^[0-9]{5,9}$"))
            {
                errors.Add("The account number must have five to nine digits.");
            }

            if (string.IsNullOrWhiteSpace(operation.AccountName))
            {
                errors.Add("The account name is required.");
            }

            if (operation.Amount <= 0)
            {
                errors.Add("The amount must be more than zero.");
            }

            return new PaymentValidationResultBusinessOperation { Request = operation, Errors = errors };
        }
    }
}
