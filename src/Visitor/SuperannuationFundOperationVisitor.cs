/*
 * Turns a RegisterSuperFundBusinessOperation into the UpdateSuperannuationFundBusinessOperation
 * produced by registering the fund through ExternalServiceOperationMappers, copying the returned
 * SuperFundIdentifier onto the registered instance first; other operations pass through unchanged.
 * The explicit cast requires the mapper to return that update type.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class SuperannuationFundOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        public override IBusinessOperation Map(IBusinessOperation input)
        {
            if (input is RegisterSuperFundBusinessOperation operation)
            {
                var updateSuperannuationFundBusinessOperation = (UpdateSuperannuationFundBusinessOperation) ExternalServiceOperationMappers.RegisterSuperFundWithLiveSuper(operation);
                operation.Instance.SuperFundIdentifier = updateSuperannuationFundBusinessOperation.SuperFundIdentifier;
                return updateSuperannuationFundBusinessOperation;
            }

            return input;
        }
    }
}
