using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class BusinessOperationConverter : IBusinessOperationConverter
    {
        public SaveAggregateBusinessOperation<T> ConvertToSaveAggregateBusinessOperation<T>(IBusinessOperation businessOperation)
            where T : IAggregateRoot
        {
            // Each converter method returns null when the operation is of another type. Callers
            // use that null to tell whether the operation matches.
            var aggregateBusinessOperation = businessOperation as SaveAggregateBusinessOperation<T>;
            return aggregateBusinessOperation;
        }

        public EmitBankFeedUnapproveEventBusinessOperation ConvertToEmitBankFeedUnapproveEventBusinessOperation(IBusinessOperation businessOperation)
        {
            var bankFeedUnapproveEventBusinessOperation = businessOperation as EmitBankFeedUnapproveEventBusinessOperation;
            return bankFeedUnapproveEventBusinessOperation;
        }

        public BulkDeleteAggregateBusinessOperation<T> ConvertToBulkDeleteAggregateBusinessOperation<T>(IBusinessOperation businessOperation)
            where T : IAggregateRoot
        {
            var bulkDeleteAggregateBusinessOperation = businessOperation as BulkDeleteAggregateBusinessOperation<T>;
            return bulkDeleteAggregateBusinessOperation;
        }
    }
}
