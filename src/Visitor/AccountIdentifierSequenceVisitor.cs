/*
 * Before any node is visited, runs the filter visitor over the whole operation tree and adds one
 * sequence-update operation under the root for each coalesced change. It then returns false, and
 * Apply does nothing.
 */
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class AccountIdentifierSequenceVisitor : ApplyVisitor<IBusinessOperation>
    {
        public override bool BeforeStartingVisit(Tree<IBusinessOperation> root)
        {
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var operation in root.Apply(new AccountIdentifierSequenceFilterVisitor(), visitor => visitor.Coalesce()))
            {
                root.AddChild(new AccountIdentifierSequenceUpdateBusinessOperation(operation, false));
            }
            return false;
        }

        public override void Apply(IBusinessOperation input)
        {
        }
    }
}
