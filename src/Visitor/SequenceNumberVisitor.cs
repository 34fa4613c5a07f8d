/*
 * Before a tree walk starts, gathers the sequence-number change operations in the tree and adds
 * one SequenceNumberUpdateBusinessOperation per coalesced result as a child of the root.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class SequenceNumberVisitor : ApplyVisitor<IBusinessOperation>
    {
        public override bool BeforeStartingVisit(Tree<IBusinessOperation> root)
        {
            SequenceNumberFilterVisitor filterVisitor = new SequenceNumberFilterVisitor();
            // Each result is the highest-numbered change operation for one key.
            foreach (var operation in root.Apply(filterVisitor, v => v.Coalesce()))
            {
                root.AddChild(new SequenceNumberUpdateBusinessOperation(operation));
            }

            return false;
        }

        public override void Apply(IBusinessOperation input)
        {
        }
    }
}
