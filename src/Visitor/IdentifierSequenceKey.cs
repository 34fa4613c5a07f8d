using VALNEVIK.ARLive.API.Entities;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    /// <summary>
    /// Groups sequence operations by event type alone, since the sequence type is always Public.
    /// </summary>
    internal class IdentifierSequenceKey : IIdentifierSequenceKey
    {
        public IdentifierSequenceKey(SequenceNumberBusinessOperation operation)
        {
            // The identifier sequence's SequenceType becomes the key's EventType, and SequenceType
            // is fixed.
            EventType = operation.IdentifierSequence.SequenceType;
            SequenceType = IdentifierSequenceType.Public;
        }

        public IdentifierSequenceEventType EventType { get; private set; }

        public IdentifierSequenceType SequenceType { get; private set; }

        private bool Equals(IIdentifierSequenceKey other)
        {
            return EventType == other.EventType
                && SequenceType == other.SequenceType;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/>, is equal to this instance.
        /// </summary>
        /// <returns>
        /// true if the specified <see cref="System.Object"/> is equal to this instance; otherwise, false.
        /// </returns>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Any IIdentifierSequenceKey with matching values is equal, not only this class; other
            // types become null and are then passed to the private Equals.
            return ReferenceEquals(this, obj) || Equals(obj as IIdentifierSequenceKey);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 spreads event types apart so that keys differing only in
                // sequence type hash differently, e.g. (2*397)^1 = 795.
                return ((int)EventType*397)
                       ^ ((int)SequenceType)
                    ;
            }
        }

        /// <summary>
        /// Goes through the static object.Equals, so two nulls are equal and one null is not.
        /// </summary>
        public static bool operator ==(IdentifierSequenceKey left, IdentifierSequenceKey right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(IdentifierSequenceKey left, IdentifierSequenceKey right)
        {
            return !Equals(left, right);
        }
    }
}
