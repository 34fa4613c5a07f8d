using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.DatabaseOperationMappingVisitor
{
    public class DatabaseOperationTreeBuilderVisitor : MapVisitor<IBusinessOperation, IDatabaseCommandOperation>
    {
        public override IDatabaseCommandOperation Map(IBusinessOperation input)
        {
            // Both casts to dynamic defer overload choice to runtime, so the mapper overload
            // matching the operation's concrete type is picked; a type with no matching overload
            // fails at runtime.
            return DatabaseOperationMappers.AddDatabaseOperations((dynamic)input);
        }
    }
}
