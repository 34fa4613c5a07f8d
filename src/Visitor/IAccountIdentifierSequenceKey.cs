/*
 * Internal key that names an identifier sequence by account, event type and sequence type
 * together.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.ARLive.API.Entities;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    internal interface IAccountIdentifierSequenceKey
    {
        /// <summary>
        /// Scopes the key to one account, which IIdentifierSequenceKey does not.
        /// </summary>
        int AccountId { get; }
        IdentifierSequenceEventType EventType { get; }
        IdentifierSequenceType SequenceType { get; }
    }
}
