/*
 * Narrows a general business operation to one of three concrete operation types with the as
 * operator, and returns null when the operation is of another type or is null. Callers test the
 * result for null to pick the handling, as the save-event visitor does.
 */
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
            // The type argument must match exactly, so a save operation for a different aggregate
            // type yields null.
            return businessOperation as SaveAggregateBusinessOperation<T>;
        }

        public EmitBankFeedUnapproveEventBusinessOperation ConvertToEmitBankFeedUnapproveEventBusinessOperation(IBusinessOperation businessOperation)
        {
            return businessOperation as EmitBankFeedUnapproveEventBusinessOperation;
        }

        public BulkDeleteAggregateBusinessOperation<T> ConvertToBulkDeleteAggregateBusinessOperation<T>(IBusinessOperation businessOperation)
            where T : IAggregateRoot
        {
            return businessOperation as BulkDeleteAggregateBusinessOperation<T>;
        }
    }
}
