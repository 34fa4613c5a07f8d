/*
 * Collects every SequenceNumberChangedBusinessOperation met during a tree walk, then reduces them
 * to one operation per identifier-sequence key, keeping the operation with the highest last
 * number.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    internal class SequenceNumberFilterVisitor : ApplyVisitor<IBusinessOperation>
    {
        private readonly List<SequenceNumberChangedBusinessOperation> _operations = new List<SequenceNumberChangedBusinessOperation>();

        /// <summary>
        /// Groups by IdentifierSequenceKey, whose equality compares event type and sequence type.
        /// Within each group, the first operation whose LastNumber equals the group maximum is
        /// kept, so ties go to the earliest one collected. For example, last numbers 5, 9, 9 for
        /// one key yield the first 9. The query is deferred, so it runs only when enumerated.
        /// </summary>
        public IEnumerable<SequenceNumberChangedBusinessOperation> Coalesce()
        {
            return
                _operations.Select(
                    operation =>
                        new
                            {
                                operation,
                                candidateKey = new IdentifierSequenceKey(operation)
                            })
                    .GroupBy(a => a.candidateKey, a => a.operation)
                    .Select(
                        aggregate =>
                            new
                                {
                                    aggregate,
                                    maxLastNumber = aggregate.Max(n => n.SequenceNumber.LastNumber)
                                })
                    .Select(a => a.aggregate.First(n => n.SequenceNumber.LastNumber == a.maxLastNumber));
        }

        public override void Apply(IBusinessOperation current)
        {
            if (current is SequenceNumberChangedBusinessOperation)
                _operations.Add(current as SequenceNumberChangedBusinessOperation);
        }
    }
}
