/*
 * Before the main visit, walks the whole tree with a filter visitor to collect sequence changes,
 * then attaches to the root one update operation for each coalesced sequence.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{   
    public class IdentifierSequenceVisitor : ApplyVisitor<IBusinessOperation>
    {
        public override bool BeforeStartingVisit(Tree<IBusinessOperation> root)
        {
            // The filter visitor's list is filled by this walk, so the lazy Coalesce result is
            // complete when the loop enumerates it.
            var operations = root.Apply(new IdentifierSequenceFilterVisitor(), visitor => visitor.Coalesce());

            foreach (var operation in operations)
            {
                root.AddChild(new IdentifierSequenceUpdateBusinessOperation(operation));
            }

            return false;
        }

        /// <summary>
        /// All of this visitor's work happens in BeforeStartingVisit.
        /// </summary>
        public override void Apply(IBusinessOperation input)
        {
        }
    }
}
