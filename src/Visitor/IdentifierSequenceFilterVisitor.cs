/*
 * Collects every sequence-changed operation seen during a tree visit and reduces them to one per
 * sequence key. Apply fills the list as the tree is walked, so Coalesce must be enumerated only
 * after the visit.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    internal class IdentifierSequenceFilterVisitor : ApplyVisitor<IBusinessOperation>
    {
        private readonly List<IdentifierSequenceChangedBusinessOperation> _operations =
            new List<IdentifierSequenceChangedBusinessOperation>();

        public IEnumerable<IdentifierSequenceChangedBusinessOperation> Coalesce()
        {
            // Grouping relies on IdentifierSequenceKey equality. In each group the operation with
            // the highest LastNumber wins, and First breaks ties by insertion order. For example,
            // LastNumber values 5, 9 and 9 under one key return the first 9. The query is lazy and
            // yields nothing for an empty list.
            return
                _operations.Select(operation => new {operation, candidateKey = new IdentifierSequenceKey(operation)})
                    .GroupBy(l => l.candidateKey, l => l.operation)
                    .Select(
                        aggregate => new {aggregate, maxLastNumber = aggregate.Max(n => n.SequenceNumber.LastNumber)})
                    .Select(
                        l =>
                            l.aggregate.First(
                                n => n.SequenceNumber.LastNumber == l.maxLastNumber));
        }

        public override void Apply(IBusinessOperation current)
        {
            // Operations of any other type are ignored.
            if (current is IdentifierSequenceChangedBusinessOperation)
            {
                _operations.Add(current as IdentifierSequenceChangedBusinessOperation);
            }
        }
    }
}
