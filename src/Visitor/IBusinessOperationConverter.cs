/*
 * Declares conversions that take an operation typed only as IBusinessOperation and return it as a
 * specific operation: a save, a bulk delete or a bank-feed unapprove event.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public interface IBusinessOperationConverter
    {
        /// <summary>
        /// T must be an aggregate root here and in the bulk-delete conversion, so both generic
        /// results are tied to one aggregate type.
        /// </summary>
        SaveAggregateBusinessOperation<T> ConvertToSaveAggregateBusinessOperation<T>(IBusinessOperation businessOperation) where T : IAggregateRoot;
        EmitBankFeedUnapproveEventBusinessOperation ConvertToEmitBankFeedUnapproveEventBusinessOperation(IBusinessOperation businessOperation);
        BulkDeleteAggregateBusinessOperation<T> ConvertToBulkDeleteAggregateBusinessOperation<T>(IBusinessOperation businessOperation) where T : IAggregateRoot;
    }
}
