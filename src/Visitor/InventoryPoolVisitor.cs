/*
 * Detaches already-saved inventory pools from new inventory transactions and updates each such
 * pool once after the visit. Apply replaces a transaction's pool object with its Id and records
 * the pool by Id. AfterFinishingVisit then adds one UpdateInventoryPoolBusinessOperation per
 * recorded pool to the root.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class InventoryPoolVisitor : ApplyVisitor<IBusinessOperation>
    {
        private readonly Dictionary<int, ISAPIInventoryPool> _existingPools = new Dictionary<int, ISAPIInventoryPool>();

        public override void Apply(IBusinessOperation input)
        {
            var operation = input as CreateInventoryTransactionBusinessOperation;
            if (operation == null)
            {
                return;
            }

            var pool = operation.Instance.TransactionInventoryPool;
            // New pools stay attached to their transaction and are not recorded.
            if (pool == null || pool.IsNew) return;

            // With duplicate Ids the first pool object seen is kept; later ones are still
            // detached, but their values are not sent.
            if (!_existingPools.ContainsKey(pool.Id))
            {
                _existingPools.Add(pool.Id, pool);
            }
            operation.Instance.InventoryPoolId = pool.Id;
            operation.Instance.TransactionInventoryPool = null;
        }

        public override void AfterFinishingVisit(Tree<IBusinessOperation> root)
        {
            foreach (var pool in _existingPools.Values)
            {
                root.AddChild(
                    new UpdateInventoryPoolBusinessOperation(pool.Id, pool.ChangeCtr.ToArray(),
                        pool.ItemId, pool.PoolType, pool.Quantity, pool.IsClosed));
            }
        }
    }
}
