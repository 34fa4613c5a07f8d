/*
 * Internal key that names an identifier sequence by event type and sequence type, with no account.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.ARLive.API.Entities;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    internal interface IIdentifierSequenceKey
    {
        IdentifierSequenceEventType EventType { get; }
        IdentifierSequenceType SequenceType { get; }
    }
}
