/*
 * Immutable database command that pairs an identifier sequence event type with the identifier
 * sequence it applies to.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.IdentifierSequence
{
    public record IdentifierSequenceUpdateDatabaseOperation(IdentifierSequenceEventType EventType, ISAPIIdentifierSequence IdentifierSequence) : IDatabaseCommandOperation;
}
