using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.IdentifierSequence
{
    public class IdentifierSequenceUpdateDatabaseOperation : IDatabaseCommandOperation { }
}
