using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.DatabaseOperationMappingVisitor
{
    public class DatabaseOperationTreeBuilderVisitor : MapVisitor<IBusinessOperation, IDatabaseCommandOperation>
    {
        public override IDatabaseCommandOperation Map(IBusinessOperation input)
        {
            // The cast to dynamic defers overload choice to runtime, so the mapper overload
            // matching the operation's concrete type is picked; a type with no overload of its own
            // falls through to the most specific base-type overload.
            return DatabaseOperationMappers.AddDatabaseOperations((dynamic)input);
        }
    }
}
